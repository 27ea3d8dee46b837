/*
 * Lets a player entry request that player's stats. Start caches the object tagged GameController,
 * its languageLoader, and the shared pop-up and its text from invitationManager. getUserStats
 * reads the player name from the parent object, asks networkManager for the stats and asks
 * buddyManager to check buddy status. When the static connection is missing or disconnected, it
 * shows a localized pop-up instead. changeName writes networkManager's player name back onto the
 * parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class getName : MonoBehaviour {
	
	
	public string nameOfUser;

	public GameObject gameManager;
	public GameObject popUpWindow;
    public Text popUpWindowText;

    private languageLoader langLoader;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindWithTag("GameController");
		langLoader = gameManager.GetComponent<languageLoader>();
		popUpWindow = gameManager.GetComponent<invitationManager>().popUpWindow;
        popUpWindowText = gameManager.GetComponent<invitationManager>().popUpWindowMessage;
	}
	
	public void getUserStats(){
		
		// The null check must come first, because reading IsConnected on a null sfs would throw.
		// With no connection object the pop-up shows getNameMsg2, and with a disconnected one it
		// shows getNameMsg1.
		if(networkManager.sfs != null)
		{
			if (networkManager.sfs.IsConnected) {

                if(this.gameObject != null)
                {
                    // The GameController object is found again here instead of relying only on the
                    // reference cached in Start.
                    gameManager = GameObject.FindWithTag("GameController");
                }

                //1. Get the name from the transform parent component becuase the text part gets updated upon closing the
                //player stats window.

                nameOfUser = transform.parent.name;
				
				// The name taken from the parent object is what networkManager uses to look up the
				// stats.
				gameManager.GetComponent<networkManager>().getUserStats(nameOfUser);

                //Check if it is a buddy.
                gameManager.GetComponent<buddyManager>().isBuddy();

			} else {
				
				popUpWindowText.text = langLoader.lc.name[0].getNameMsg1;
				popUpWindow.SetActive(true);
			}
			
		} else {
			
			popUpWindowText.text = langLoader.lc.name[0].getNameMsg2;
			popUpWindow.SetActive(true);
		}

    }

    public void playClick()
    {

        if(this.gameObject != null)
        {
            gameManager = GameObject.FindWithTag("GameController");
        }
        gameManager.GetComponent<soundPlayer>().playClick();
    }

	/// <summary>
	/// Uses the gameManager reference set in Start, so Start must have run first. getUserStats
	/// later reads the parent name written here.
	/// </summary>
	public void changeName()
    {

        //Change the name of the component from the Game Manager. This is so that the stats player window always has the
        //name of the other player.

        transform.parent.name = gameManager.GetComponent<networkManager>().playerName;
    }
}
