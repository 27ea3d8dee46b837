/*
 * Fetches a Gravatar avatar for an email. startDownload runs a coroutine that hashes the email,
 * polls the request once per frame until it is done, and then shows the avatar object or logs the
 * error.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.UI;

public class callGravatar : MonoBehaviour {

	public Image avatar;

	private string url = "https://www.gravatar.com/avatar/";

	public void startDownload(string email)
	{
		StartCoroutine(downloadAvatar(email));
	}

	private IEnumerator downloadAvatar(string email)
	{
		//Gravatar names an avatar by the MD5 of the trimmed lower-case email.
		byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(email.Trim().ToLower()));
		StringBuilder hex = new StringBuilder();
		foreach (byte b in hash)
		{
			hex.Append(b.ToString("x2"));
		}

		// The hex hash names the image; the query asks for 128 pixels and the "mm" default.
		WWW www = new WWW(url + hex + "?s=128&d=mm");
		Debug.Log("Downloading avatar " + www.url);

		while (www.isDone == false) {
			yield return null;
		}

		if (www.error == null)
		{
			avatar.gameObject.SetActive(true);
		}
		else
		{
			Debug.Log("WWW Error: " + www.error);
		}
	}
}
