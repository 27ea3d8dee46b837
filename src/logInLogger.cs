/*
 * Posts a user name and hash to a web endpoint so the server updates that user's last login, then
 * logs what the reply means. startToUpdateLastLogin runs updateLastLogin as a coroutine that polls
 * the request once per frame until it finishes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class logInLogger : MonoBehaviour
{

    private string reply;

    private string url = "https://api.roshambo.example/roshambo/update_last_login_9983i.php";

    private string hash = "YOUR_HASH_KEY";

    public void startToUpdateLastLogin(string user)
    {
        StartCoroutine(updateLastLogin(user));
    }
    IEnumerator updateLastLogin(string user)
    {
        Debug.Log("Updating last login of " + user);
        //Search The DB and update user's last login only
        WWWForm form;         //Used for PHP
        form = new WWWForm();
        form.AddField("user", user);
        form.AddField("hash", hash);
        WWW www = new WWW(url, form);

        //Wait until the web form is done loading before proceeding to the code

        while (!www.isDone)
        {
            // Yielding null resumes on the next frame, so the game keeps running while the request
            // is in flight.
            yield return null;
        }

        if (www.error == null)
        {
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }

        if (www.isDone && www.error == null)
        {
            reply = www.text;
            // Replies are matched exactly, including the leading space, and any other text is
            // ignored. Only " 3" disables the script.
            if (reply == " 0")
            {
                Debug.Log("There is something wrong with the hash code. Please contact the admin or try again later.");
            }
            else if (reply == " 1")
            {
                Debug.Log("The user does not exist");

            }
            else if (reply == " 2")
            {
                Debug.Log("Something went wrong with the sql. Server down or error in sql");
            }
            else if (reply == " 3")
            {
                Debug.Log("The time stamp was updated");
                //just disable the script
                enabled = false;
            }

        }
        www.Dispose();
    }
}
