/*
 * Asks a web service for a user's coin balance by posting the hash and the user name, then checks
 * the answer once per frame until it arrives. An error or one of the two code answers is logged
 * and leaves the previous balance in place. Any other answer is parsed into coins. In every case
 * the coins label is set at the end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class updateCoins : MonoBehaviour {

	public int coins;
	public Text coinsText;

	private string url = "https://www.gameserver.example/roshambo/webservices/get_coins_pqzun.php";

	//Hash is used here to avoid manipulation of the webservices scripts through http requests
	//in order to alter the database.
	private string hash = "COINS_HASH_PLACEHOLDER";

	public void CallCoins (string userName)
	{
		StartCoroutine(CheckCoins(userName));
	}

	private IEnumerator CheckCoins(string userName)
	{
		WWWForm form = new WWWForm();

		form.AddField ("hash", hash);
		form.AddField ("user", userName);

		WWW www = new WWW (url, form);

		while (www.isDone == false) {
			yield return null;
		}

		if (www.error != null)
		{
			Debug.Log("WWW Error: "+ www.error);
		}
		else if (www.text == " 0A")
		{
			Debug.Log("The user does not exist");
		}
		else if (www.text == " 1A")
		{
			Debug.Log("The hash is wrong");
		}
		else
		{
			// Spaces are stripped before parsing. An answer that still is not a number makes
			// TryParse set coins to 0, so the label then shows 0.
			int.TryParse(www.text.Replace(" ", string.Empty), out coins);
		}
		coinsText.text = coins.ToString();
	}
}
