using UnityEngine;

using Sfs2X.Requests.Buddylist;

public class buddyManager : MonoBehaviour {

	public GameObject challengeButton;

	public void UpdateShowOnlineOnServer(bool showOnline)
	{
		networkManager.sfs.Send(new GoOnlineRequest(showOnline));
	}

	//Only a buddy can be challenged from the player stats window.
	public void isBuddy()
	{
		string name = GetComponent<invitationManager>().buddy.text;
		challengeButton.SetActive(networkManager.sfs.BuddyManager.GetBuddyByName(name) != null);
	}
}
