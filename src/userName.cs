/*
 * Gets the player's name, either from PlayerPrefs or from the name window, and starts the session
 * with it. startSession connects and asks this object's other scripts for the last login,
 * diamonds, euros, coins and settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class userName : MonoBehaviour {

	public bool vip;

	public GameObject userNameWindow;
	public InputField nameInput;
	public Button submitButton;

	void Start () {
		submitButton.onClick.AddListener(submitUserName);
	}

	//The name saved on this device, else the user name window asks for it.
	public void getUserName()
	{
		if (PlayerPrefs.HasKey("userName"))
		{
			startSession(PlayerPrefs.GetString("userName"));
		}
		else
		{
			userNameWindow.SetActive(true);
		}
	}

	public void submitUserName()
	{
		string name = nameInput.text.Trim();
		// An empty or all-space name does nothing and leaves the window open.
		if (name.Length > 0)
		{
			PlayerPrefs.SetString("userName", name);
			PlayerPrefs.Save();
			userNameWindow.SetActive(false);
			startSession(name);
		}
	}

	void startSession(string name)
	{
		GetComponent<networkManager>().connect(name);
		GetComponent<logInLogger>().startToUpdateLastLogin(name);
		GetComponent<getDiamonds>().CallDiamonds(name);
		GetComponent<getEuro>().CallEuros(name);
		GetComponent<updateCoins>().CallCoins(name);
		GetComponent<getPlayerSettings>().callGetSettings(name);
	}
}
