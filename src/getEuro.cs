/*
 * Fetches a user's euro balance from a web service and shows it with two decimals. CallEuros
 * starts a coroutine that posts the hash and user name and waits frame by frame. It writes €0.00
 * for each listed error reply or a blank reply, and otherwise parses the number.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Globalization;
using UnityEngine.UI;

public class getEuro : MonoBehaviour {
	
	public Text euroText;
	
	private string url = "https://www.gameserver.example/roshambo/webservices/get_euro_dazam.php";
	
	//Hash is used here to avoid manipulation of the webservices scripts through http requests
	//in order to alter the database.
	private string hash = "EURO_HASH_PLACEHOLDER";
	
	public void CallEuros(string userName)
	{
		StartCoroutine(CheckEuros(userName));
	}
	
	private IEnumerator CheckEuros(string userName)
	{
		
		WWWForm form = new WWWForm();
		
		form.AddField ("hash", hash);
		form.AddField ("user", userName);
		
		WWW www = new WWW (url, form);
		
		while (www.isDone == false) {
			yield return null;
		}
		
		if(www.error == null){
			
		}
		else
		{
			Debug.Log("WWW Error: "+ www.error);
		}
		
		if (www.isDone && www.error == null) {
			
			string reply = www.text;
			
			// Error replies must match exactly, leading space included, and any other reply falls
			// through to the number parsing below.
			if (reply == " 0A"){
				Debug.Log("The user does not exist");
				euroText.text = "€0.00";
			}
			else if(reply == " 1A"){
				Debug.Log("The hash is wrong");
				euroText.text = "€0.00";
			}
			
			else if(reply == " 2A"){
				Debug.Log("There is something wrong. Please try again later.");
				euroText.text = "€0.00";
			}
			
			else if (reply.Replace(" ",string.Empty) == string.Empty)
			{
				euroText.text = "€0.00";
			}
			
			else
			{
				float amount;
				// Parsing uses the invariant culture, so a dot is read as the decimal separator.
				// If parsing fails, TryParse leaves amount at 0 and €0.00 is shown. For example, "
				// 12.5" becomes 12.5 and is shown as €12.50, with the output formatted in the
				// current culture.
				float.TryParse(reply.Replace(" ",string.Empty), NumberStyles.Float, CultureInfo.InvariantCulture, out amount);
				euroText.text = "€" + amount.ToString("F2");
			}				
		}
	}
}
