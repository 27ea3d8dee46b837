/*
 * Shows, edits and saves the player's account settings: email, joining tournaments, showing online
 * status to buddies, and social login. One button switches between view mode, where the controls
 * are locked, and edit mode. Pressing it in edit mode locks the controls again and posts the
 * settings to a web service. callGetSettings loads the settings from another service, and
 * parseReply copies the semicolon-separated reply into the controls and sets settingsLoaded. Both
 * paths also drive the tournament button and the buddy and login components.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class getPlayerSettings : MonoBehaviour {

    /// <summary>
    /// Mirrors the onlineForBuddies toggle and is kept in step by updateSettings and parseReply, so
    /// other code can read it without touching the UI control.
    /// </summary>
    public bool onlineForBuddiesBool = true;
    public Text email;
    public InputField emailField;
    public Toggle joinTournaments;
    public Toggle onlineForBuddies;
    public Toggle loginToFacbook;
    public Text buttonText;
    public Text emailFieldPlaceholder;
	public Button submitEdit;
    /// <summary>
    /// False in view mode and true in edit mode. submitNewSettings branches on it to decide whether
    /// a press saves or unlocks.
    /// </summary>
    public bool editMode;
    public Text statusText;
	public bool settingsLoaded;
    public GameObject euroTransactionButton;

    private string urlUpdateSettings = "https://www.gameserver.example/roshambo/webservices/updatesettings.php";
    private string hashUpdateSettings = "UPDATE_SETTINGS_HASH_PLACEHOLDER";

    private string urlGetSettings = "https://www.gameserver.example/roshambo/webservices/getsettings.php";
    private string hashGetSettings = "GET_SETTINGS_HASH_PLACEHOLDER";

    private string[] settings;
    /// <summary>
    /// Only ';' splits the settings reply, so spaces around fields survive the split and are
    /// stripped later.
    /// </summary>
    private char[] delimiterChars = { ';' };
    private languageLoader langLoader;
	

    void Start()
    {
        // The languageLoader must sit on this same object. Every status message is read through
        // it, so the handlers rely on Start having run.
        langLoader = GetComponent<languageLoader>();
    }

    /// <summary>
    /// Locks all four inputs, puts the save/edit button into its view label and shows the view
    /// status. Both saving and closing the window go through here.
    /// </summary>
    public void viewMode()
    {
        emailField.interactable = false;
        joinTournaments.interactable = false;
        onlineForBuddies.interactable = false;
        loginToFacbook.interactable = false;

        buttonText.text = langLoader.lc.name[0].settingsMsg6;
        editMode = false;
		if (statusText.gameObject.activeSelf == false) {
			statusText.gameObject.SetActive(true);
		}
        statusText.text = langLoader.lc.name[0].settingsMsg1;
    }

    /// <summary>
    /// The first press enters edit mode and unlocks the inputs. The next press returns to view mode
    /// and saves.
    /// </summary>
    public void submitNewSettings()
    {
        if (editMode == true)
        {
            viewMode();     
			// submitEdit stays disabled until updateSettings gets a reply or an error, which
			// blocks a second submission while the request is running. Every branch of the reply
			// turns it back on.
			submitEdit.interactable = false;
            StartCoroutine(updateSettings());

            //Get player's gravatar here after updating the settings.

            if(email.text.Length > 3)
			{
                // The avatar download starts straight away from the email text, without waiting
                // for the update reply. Texts of three characters or fewer are skipped.
                GetComponent<callGravatar>().startDownload(email.text);
            }
            
        }
        else
        {
            editMode = true;
            
            emailField.interactable = true;
            joinTournaments.interactable = true;
            onlineForBuddies.interactable = true;
            loginToFacbook.interactable = true;

            buttonText.text = langLoader.lc.name[0].settingsMsg7;
            
			statusText.gameObject.SetActive(true);
			if (statusText.gameObject.activeSelf == false) {
				statusText.gameObject.SetActive(true);
			}
            
			statusText.text = langLoader.lc.name[0].settingsMsg2 ;
        }
    }

    /// <summary>
    /// Builds the form from the current controls, encoding each toggle as 1 or 0. Before sending,
    /// it applies local effects: the tournament button is shown only while joining tournaments,
    /// buddyManager is told the online setting, and the login component logs in or out. These
    /// effects happen even if the request then fails.
    /// </summary>
    private IEnumerator updateSettings()
    {
		
        WWWForm form = new WWWForm();
        form.AddField("hash", hashUpdateSettings);
        form.AddField("user", GetComponent<networkManager>().playerName);
        form.AddField("email", email.text);

        int joinT;
        if (joinTournaments.isOn)
        {
            joinT = 1;
            if(euroTransactionButton.activeSelf == false)
            {
                euroTransactionButton.SetActive(true);
            }
        }
        else
        {
            joinT = 0;
            if (euroTransactionButton.activeSelf == true)
            {
                euroTransactionButton.SetActive(false);
            }
         }
        // The tournament flag is sent as an int, so the form carries "1" or "0".
        form.AddField("joinT", joinT);

        int onlineForB;
        if (onlineForBuddies.isOn)
        {
            onlineForB = 1;
            onlineForBuddiesBool = true;
            GetComponent<buddyManager>().UpdateShowOnlineOnServer(true);
        }
        else
        {
            onlineForB = 0;
            onlineForBuddiesBool = false;
            GetComponent<buddyManager>().UpdateShowOnlineOnServer(false);
        }
        form.AddField("online", onlineForB);

        int logInFB;
        if (loginToFacbook.isOn)
        {
            logInFB = 1;
            GetComponent<faceBookManager>().LogIn();
        }
        else
        {
            logInFB = 0;
            GetComponent<faceBookManager>().LogOut();
        }
        form.AddField("fb", logInFB);

        WWW www = new WWW(urlUpdateSettings, form);

        while (www.isDone == false)
        {
            yield return null;
        }

        if (www.error == null)
        {
        }
        else
        {
            Debug.Log("WWW error: " + www.error);
            submitEdit.interactable = true;

        }

        if (www.isDone && www.error == null)
        {

            

            // Replies are compared exactly with a leading space. Going by the logs, " 0" is a hash
            // error, " 1" an unknown user, " 2" a server failure and " 3" success, and any other
            // reply is only logged.
            if (www.text == " 0")
            {
                Debug.Log("There was something wrong with the hash code.");
                submitEdit.interactable = true;

                if (statusText.gameObject.activeSelf == false)
                {
                    statusText.gameObject.SetActive(true);
                }

				statusText.text = langLoader.lc.name[0].userNameMsg1;
            }

            else if (www.text == " 1")
            {
                Debug.Log("The user does not exist.");
                submitEdit.interactable = true;

                if (statusText.gameObject.activeSelf == false)
                {
                    statusText.gameObject.SetActive(true);
                }
				statusText.text = langLoader.lc.name[0].settingsMsg3;
            }
            
            else if (www.text == " 2")
            {
                Debug.Log("There was something wrong. Please try again later.");
                submitEdit.interactable = true;

                if (statusText.gameObject.activeSelf == false)
                {
                    statusText.gameObject.SetActive(true);
                }
				statusText.text = langLoader.lc.name[0].settingsMsg4;
            }

            else if (www.text == " 3")
            {
                Debug.Log("Settings have been updated.");
                submitEdit.interactable = true;
                if (statusText.gameObject.activeSelf == false)
                {
                    statusText.gameObject.SetActive(true);
                }
				statusText.text = langLoader.lc.name[0].settingsMsg5;
            }
            else
            {
                // An unexpected reply still turns the button back on, but leaves the status text
                // unchanged.
                Debug.Log(www.text);
                submitEdit.interactable = true;
            }
        }
    }

    public void callGetSettings(string player)
    {
        StartCoroutine(getSettings(player));
    }

    /// <summary>
    /// Posts the hash and the player name. The known error replies write a localized status
    /// message, and any other reply is treated as the settings record and handed to parseReply.
    /// </summary>
    private IEnumerator getSettings(string player)
    {

        Debug.Log("Getting player statistics.");

        WWWForm form = new WWWForm();
        form.AddField("hash", hashGetSettings);
        form.AddField("user", player);

        WWW www = new WWW(urlGetSettings, form);

        while (www.isDone == false)
        {
            yield return null;
        }

        if (www.error == null)
        {
        }
        else
        {
            Debug.Log("WWW error: " + www.error);
            submitEdit.interactable = true;

        }

        if (www.isDone && www.error == null)
        {

            if (www.text == " 0")
            {
                Debug.Log("There was something wrong with the hash code.");
                statusText.text = langLoader.lc.name[0].userNameMsg1;
            }

            else if (www.text == " 1")
            {
                Debug.Log("The user does not exist.");
                statusText.text = langLoader.lc.name[0].settingsMsg3;

            }
            else if (www.text == " 2")
            {
                Debug.Log("There was something wrong. Please try again later.");
                statusText.text = langLoader.lc.name[0].settingsMsg4;

            }
            else
            {
                Debug.Log("Player stats: " + www.text + ".");
                parseReply(www.text);
            }
        }
    }

    /// <summary>
    /// Expects at least four fields in order: email, tournaments, online for buddies and login;
    /// fewer fields make the indexing below throw. For example, "me;1;0;1" puts "me" in the
    /// placeholder, turns tournaments on, hides the online status and logs in.
    /// </summary>
    private void parseReply(string reply)
    {
		
        settings = reply.Split(delimiterChars);

        if(settings[0].Replace(" ",string.Empty).Length > 0)
        {
            // The stored email goes into the placeholder, not into the input text. A non-empty
            // value also starts the avatar download.
            emailFieldPlaceholder.text = settings[0].Replace(" ", string.Empty);

            GetComponent<callGravatar>().startDownload(emailFieldPlaceholder.text);
        }

        // Only exactly "1" after removing spaces counts as on. Any other value, including an empty
        // one, turns the option off.
        if (settings[1].Replace(" ", string.Empty) == "1")
        {
            joinTournaments.isOn = true;
            if(euroTransactionButton.activeSelf == false)
            {
                euroTransactionButton.SetActive(true);
            }
			Debug.Log("Join tournaments.");
        } else {
            joinTournaments.isOn = false;
            if (euroTransactionButton.activeSelf == true)
            {
                euroTransactionButton.SetActive(false);
            }
            Debug.Log("Do not join tournaments.");
         }
        if (settings[2].Replace(" ", string.Empty) == "1")
        {
            onlineForBuddies.isOn = true;
            onlineForBuddiesBool = true;
		    Debug.Log("Show online status to buddies.");
        }
        else
        {
            onlineForBuddiesBool = false;
            onlineForBuddies.isOn = false;
            Debug.Log("Do now show online status to buddies.");
        }
        if (settings[3].Replace(" ", string.Empty) == "1")
        {
            loginToFacbook.isOn = true;
            GetComponent<faceBookManager>().LogIn();
			Debug.Log("Login to Facebook.");
        }
        else
        {
            loginToFacbook.isOn = false;
            GetComponent<faceBookManager>().LogOut();
            Debug.Log("Do not login to Facebook");
        }
		
		// settingsLoaded is set only after every field has been applied and the system message
		// printed, so it marks a reply that was parsed in full.
		GetComponent<networkManager>().printSystemMessage(langLoader.lc.name[0].settingsMsg5);
		
		settingsLoaded = true ;
		
    }

	/// <summary>
	/// Closing only returns to view mode. Changes made in edit mode stay on the controls but are
	/// not sent.
	/// </summary>
	public void closeSettingsWindow(){
		viewMode();
	}
	
}
