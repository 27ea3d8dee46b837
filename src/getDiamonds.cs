/*
 * Fetches a user's diamond count from a web service and writes it into a UI text. CallDiamonds
 * starts a coroutine that posts the hash and user name and waits for the response. The coroutine
 * then maps the reply to the text, showing 0 for each known error reply or a blank reply.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

public class getDiamonds : MonoBehaviour {

    public Text diamondsText;

    private string url = "https://www.gameserver.example/roshambo/webservices/get_diamonds_kkirj.php";

    //Hash is used here to avoid manipulation of the webservices scripts through http requests
    //in order to alter the database.
    private string hash = "DIAMONDS_HASH_PLACEHOLDER";

    public void CallDiamonds (string userName)
    {
        StartCoroutine(CheckDiamonds(userName));
    }

    private IEnumerator CheckDiamonds(string userName)
    {

        WWWForm form = new WWWForm();
        
        form.AddField ("hash", hash);
        form.AddField ("user", userName);

        // The request starts as soon as the WWW object is built, and the loop below polls isDone
        // once per frame so the game keeps running while it waits.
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

			// Replies are compared exactly, leading space included, and any other text is taken as
			// the count. For example, " 42" fails every check and shows 42 once spaces are
			// removed.
			if (reply == " 0A"){
				Debug.Log("The user does not exist");
                diamondsText.text = "0";
			}
			else if(reply == " 1A"){
				Debug.Log("The hash is wrong");
                diamondsText.text = "0";
			}
			
			else if(reply == " 2A"){
				Debug.Log("There is something wrong. Please try again later.");
                diamondsText.text = "0";
			}

            else if (reply.Replace(" ",string.Empty) == string.Empty)
            {
                diamondsText.text = "0";
            }

            else
            {
				diamondsText.text = reply.Replace(" ",string.Empty);
			}				
        }
    }
}
