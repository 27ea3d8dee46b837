/*
 * Keeps the game's SmartFoxServer session. connect makes a new client, registers handlers and
 * connects, and a successful connection then sends the login. The login starts the buddy list,
 * joins the lobby and sets up the invitation listeners. Events reach the handlers only when Update
 * calls ProcessEvents, so they run in the frame loop. Joining the lobby rebuilds the player list,
 * and an inviteAi reply hands the game on to invitationManager.joinAI. The client is static and
 * shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Requests.Buddylist;

public class networkManager : MonoBehaviour {

	/// <summary>
	/// Null until connect runs; each connect replaces it with a new client.
	/// </summary>
	public static SmartFox sfs;

	//Connection settings of the game's SmartFoxServer zone.
	public string host = "localhost";
	public int port = 9933;
	public string zone = "Roshambo";

	public string playerName;
	public int minBet = 10;
	public int comission = 5;
	public string player1;
	public string player2;

	public GameObject canvas;
	public Text chatText;

	public GameObject playerListParent;
	public GameObject playerListEntry;

	public void printSystemMessage(string message)
	{
		// Each message becomes one more line of the chat text.
		chatText.text = chatText.text + message + "\n";
	}

	//Opens the player stats window with the name of the chosen player.
	public void getUserStats(string name)
	{
		invitationManager invitationMgr = GetComponent<invitationManager>();
		invitationMgr.buddy.text = name;
		invitationMgr.playerStatsWindow.SetActive(true);
	}

	public void inviteAi(string name)
	{
		ISFSObject aiParams = new SFSObject();
		aiParams.PutUtfString("ai", name);
		sfs.Send(new ExtensionRequest("inviteAi", aiParams));
	}

	//Connects and logs in once the user name is known.
	public void connect(string userName)
	{
		playerName = userName;
		sfs = new SmartFox();
		sfs.AddEventListener(SFSEvent.CONNECTION, OnConnection);
		sfs.AddEventListener(SFSEvent.LOGIN, OnLogin);
		sfs.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
		sfs.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnRoomJoinError);
		sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
		sfs.Connect(host, port);
	}

	void Update()
	{
		if (sfs != null)
		{
			sfs.ProcessEvents();
		}
	}

	private void OnConnection(BaseEvent evt)
	{
		if ((bool)evt.Params["success"])
		{
			// Logs in with the name from connect and an empty password.
			sfs.Send(new LoginRequest(playerName, "", zone));
		}
		else
		{
			Debug.Log("Connection failed.");
		}
	}

	private void OnLogin(BaseEvent evt)
	{
		Debug.Log("Logged in as " + sfs.MySelf.Name);
		sfs.Send(new InitBuddyListRequest());
		sfs.Send(new JoinRoomRequest("lobby"));
		GetComponent<invitationManager>().initInvitationListeners();
	}

	private void OnRoomJoin(BaseEvent evt)
	{
		Room room = (Room)evt.Params["room"];
		Debug.Log("Joined room " + room.Name);

		if (room.Name == "lobby")
		{
			//One entry per user, named after the user. Its getName child reads that name.
			for (int n = 0; n < playerListParent.transform.childCount; n++)
			{
				Destroy(playerListParent.transform.GetChild(n).gameObject);
			}
			foreach (User user in room.UserList)
			{
				GameObject entry = Instantiate(playerListEntry) as GameObject;
				entry.name = user.Name;
				entry.transform.SetParent(playerListParent.transform, false);
				// The text of child 0 shows the name.
				entry.transform.GetChild(0).GetComponent<Text>().text = user.Name;
			}
		}
	}

	private void OnRoomJoinError(BaseEvent evt)
	{
		// A failed join is shown in the chat.
		printSystemMessage((string)evt.Params["errorMessage"]);
	}

	private void OnExtensionResponse(BaseEvent evt)
	{
		// Only the inviteAi reply is handled; any other command is ignored.
		if ((string)evt.Params["cmd"] == "inviteAi")
		{
			GetComponent<invitationManager>().joinAI();
		}
	}
}
