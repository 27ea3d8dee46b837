/*
 * Handles private-match invitations between buddies through the Sfs2X client. An inviter calls
 * InviteUserButtonClick, which checks coins, the buddy's state and presence in the lobby, then
 * sends an invitation and starts a countdown. The invitee gets OnInvitationReceived, which shows a
 * window with its own countdown and flags the user as answering. Accepting creates a private
 * two-player game room named after the inviter; on an accept reply the inviter joins that same
 * name after a short delay. Update runs both countdowns, and initInvitationListeners must be
 * called once sfs exists for any event to arrive.
 */
using System;
using System.Collections.Generic;


using UnityEngine;
using UnityEngine.UI;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Invitation;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using Sfs2X.Requests.Game;

public class invitationManager : MonoBehaviour {

    public GameObject invitationWindow;
    public GameObject popUpWindow;
    public GameObject multiPlayerButton;
    public Text popUpWindowMessage;

    public Text invitationWindowTitleText;
    public Text invitationWindowBoddyText;
    public Text countdownTimerInvitee;
    /// <summary>
    /// Sets the seconds for both countdowns and the answer time sent with the invitation. Start
    /// copies it into the two running timers, and every reset restores them from it.
    /// </summary>
    public int invitationExpiry = 5;

    public Text buddy;
    public string buddyCache;

    public GameObject playerStatsWindow;
    public GameObject invitationSentWindow;

    public Text inviterText;
    public Text invitorCountDownText;

    /// <summary>
    /// Holds the last invitation event received. The accept and refuse buttons read the invitation
    /// from it, so they depend on an earlier OnInvitationReceived.
    /// </summary>
    private BaseEvent eventFromInvitation;
    private float invitationExpiryCached;
    private float invitorExpiryCached;

    /// <summary>
    /// Update counts down only while one of these flags is set. Expiry, the buttons and
    /// OnInvitationReply clear them.
    /// </summary>
    private bool startCountDownInvitee;
    private bool startCountDownInvitor;

    /// <summary>
    /// Keeps the inviter window's original text so closeWindowInviter can restore it after the
    /// accepted or refused message.
    /// </summary>
    private string inviterTextCached;

    /// <summary>
    /// Set from the reply or by joinAI, and read by closeWindowInviter after the delay to decide
    /// whether to join the room.
    /// </summary>
    private bool joinRoom;

    /// <summary>
    /// The room name both sides agree on. The invitee sets it from the inviter's name, and
    /// joinGameRoom rebuilds it from the inviter's own name.
    /// </summary>
    private string inviteRoomName;

    private networkManager networkMgr;
    private updateCoins coinsScript;
    private languageLoader langLoader;

    // Use this for initialization
    void Start () {
        invitationExpiryCached = invitationExpiry;
        invitorExpiryCached = invitationExpiry;
        inviterTextCached = inviterText.text;

        networkMgr = GetComponent<networkManager>();
        coinsScript = GetComponent<updateCoins>();
        langLoader = GetComponent<languageLoader>();
    }
	
	// Update is called once per frame
	void Update () {
        // Each frame subtracts Time.deltaTime and shows the ceiling. With 5 seconds the display
        // reads 5 until 4.0 remain, then 4, and so on. The timer ends only once it falls below
        // zero.
        if (startCountDownInvitee == true)
        {
            if (invitationExpiryCached < 0)
            {
                invitationWindow.SetActive(false);
                startCountDownInvitee = false;
                invitationExpiryCached = invitationExpiry;

                // On expiry the invitee only clears its answering flag and hides the window, and
                // no reply request is sent here.
                isRespondingToInvitation(false);
                multiPlayerButton.SetActive(true);
            }
            else
            {
                invitationExpiryCached = invitationExpiryCached - Time.deltaTime;
                countdownTimerInvitee.text = (Math.Ceiling(invitationExpiryCached)).ToString();
            }
        }

        if (startCountDownInvitor == true)
        {
            // The inviter's expiry only closes the sent window and brings back the multiplayer
            // button. OnInvitationReply can still run if a reply arrives later.
            if (invitorExpiryCached < 0)
            {
                invitationSentWindow.SetActive(false);
                startCountDownInvitor = false;
                invitorExpiryCached = invitationExpiry;
                multiPlayerButton.SetActive(true);
            }
            else
            {
                invitorExpiryCached = invitorExpiryCached - Time.deltaTime;
                invitorCountDownText.text = (Math.Ceiling(invitorExpiryCached)).ToString();
            }
        }
        
    }

    /// <summary>
    /// Must run after networkManager.sfs is created, and only once: each call adds another set of
    /// listeners to the same client.
    /// </summary>
    public void initInvitationListeners()
    {
        // Handle invitations
        networkManager.sfs.AddEventListener(SFSEvent.INVITATION, OnInvitationReceived);
        networkManager.sfs.AddEventListener(SFSEvent.INVITATION_REPLY, OnInvitationReply);
        networkManager.sfs.AddEventListener(SFSEvent.INVITATION_REPLY_ERROR, OnInvitationReplyError);
    }

    private void OnInvitationReceived(BaseEvent evt)
    {
        // The invitation carries the inviter, the answer time and a params object, whose "msg"
        // string is shown in the window body.
        Invitation invitation = (Invitation)evt.Params["invitation"];
        User inviter = invitation.Inviter;
        int secondsForAnswer = invitation.SecondsForAnswer;
        ISFSObject invParams = invitation.Params;
        String message = invParams.GetUtfString("msg");

        // Builds the room name from the inviter's name plus " private", the same name joinGameRoom
        // builds on the inviter's side. For example, inviter P1 gives "P1 private" on both ends.
        inviteRoomName = inviter.Name + " private";
        invitationWindowTitleText.text = inviter.Name + langLoader.lc.name[0].inviteReceiveTitle;
        invitationWindowBoddyText.text = message + "\n" + langLoader.lc.name[0].inviteReceiveBody + secondsForAnswer + ".";

        // Sets the user variable that InviteUserButtonClick reads on other clients, so a user who
        // is already answering an invitation is refused there.
        isRespondingToInvitation(true);

        // show the popup window
        invitationWindow.SetActive(true);
        startCountDownInvitee = true;

        // save the event reference so we can use it later
        eventFromInvitation = evt;

        multiPlayerButton.SetActive(false);
    }

    // Handle an invitation reply
    private void OnInvitationReply(BaseEvent evt)
    {
        
        startCountDownInvitor = false;
        // The reply is an int compared with the ACCEPT value, and any other value counts as a
        // refusal. An accept waits 3 seconds and a refusal 2 seconds before closeWindowInviter
        // runs.
        if ((int)evt.Params["reply"] == (int)InvitationReply.ACCEPT)
        {
            joinRoom = true;
            inviterText.text = buddyCache + langLoader.lc.name[0].inviteAccept;
            Invoke("closeWindowInviter",3.0f);
            
        }
        else
        {
            joinRoom = false;
            inviterText.text = buddyCache + langLoader.lc.name[0].inviteRefused;
            Invoke("closeWindowInviter", 2.0f);
            
        }

    }

    // Handle invitation reply errors
    private void OnInvitationReplyError(BaseEvent evt)
    {
        Debug.Log("Invitaion reply error code: " + evt.Params["errorCode"] + ". Error message: " + evt.Params["errorMessage"]);
    }

    public void InviteUserButtonClick()
    {

        // The name is copied from the buddy text, so later callbacks, reply messages and joinAI
        // use the name that was invited even if the text changes.
        buddyCache = buddy.text;
		
		multiPlayerButton.SetActive(false);
        bool isResponding;
        // A user who can't be found, or who lacks the variable, counts as not answering.
        if (networkManager.sfs.UserManager.GetUserByName(buddyCache) != null && networkManager.sfs.UserManager.GetUserByName(buddyCache).ContainsVariable("isRespondingToInvitation"))
        {
            isResponding = networkManager.sfs.UserManager.GetUserByName(buddyCache).GetVariable("isRespondingToInvitation").GetBoolValue();
        }
        else
        {
            isResponding = false; 
        }

        // The checks run in order: enough coins for the minimum bet, the buddy not already
        // answering, no incoming invitation window open, the buddy online, the buddy in the lobby,
        // and this user in the lobby. Each failure shows its own localized message.
        if (coinsScript.coins >= networkMgr.minBet) 
        {

            if (isResponding == false)
            {
                if (invitationWindow.activeSelf == false)
                {
                    if (networkManager.sfs.BuddyManager.GetBuddyByName(buddyCache).IsOnline == true)
                    {
                        User buddyUser = networkManager.sfs.UserManager.GetUserByName(buddyCache);

                        Room buddyLobby = networkManager.sfs.RoomManager.GetRoomByName("lobby");

                        if (buddyLobby.ContainsUser(buddyUser) == true)
                        {
                            User mySelf = networkManager.sfs.MySelf;

                            if (networkManager.sfs.RoomManager.GetRoomByName("lobby").ContainsUser(mySelf) == true)
                            {
                                // Options for the invited user
                                List<object> buddiesToInvite = new List<object>();
                                buddiesToInvite.Add(buddyUser);
                                ISFSObject invParams = new SFSObject();
                                invParams.PutUtfString("msg", langLoader.lc.name[0].inviteMessage + invitationExpiry);
                                invParams.PutUtfString("roomPass", networkManager.sfs.MySelf.Name + "ROOM_PASS_SUFFIX_PLACEHOLDER");
                                // The room name sent here matches the one the invitee builds from
                                // the inviter's name.
                                invParams.PutUtfString("roomName", networkManager.sfs.MySelf.Name + " private");

                                // Invite the buddy for invitationExpiry seconds, by passing required parameters
                                networkManager.sfs.Send(new InviteUsersRequest(buddiesToInvite, invitationExpiry, invParams));
                                playerStatsWindow.SetActive(false);
                                invitationSentWindow.SetActive(true);
                                startCountDownInvitor = true;

                                // When the invited user's "ai" variable is true,
                                // networkManager.inviteAi is called as well. joinAI below runs the
                                // same steps as an accepted reply.
                                if (networkManager.sfs.UserManager.GetUserByName(buddyCache).GetVariable("ai").GetBoolValue() == true)
                                {
                                    networkMgr.inviteAi(buddyCache);
                                }

                            }
                            else
                            {
                                popUpWindow.SetActive(true);
                                popUpWindowMessage.text = langLoader.lc.name[0].inviteErrorMsg6;
                            }

                        }
                        else
                        {
                            popUpWindow.SetActive(true);
                            popUpWindowMessage.text = langLoader.lc.name[0].inviteErrorMsg1;
                        }
                    }
                    else
                    {
                        popUpWindow.SetActive(true);
                        popUpWindowMessage.text = langLoader.lc.name[0].inviteErrorMsg2;
                    }
                }
                else
                {
                    popUpWindow.SetActive(true);
                    popUpWindowMessage.text = langLoader.lc.name[0].inviteErrorMsg3;
                }
            }
            else
            {
                popUpWindow.SetActive(true);
                popUpWindowMessage.text = langLoader.lc.name[0].inviteErrorMsg4;
            }
        }
        else
        {
            Debug.Log("Cant invite buddy. Not enough coins.");
            popUpWindow.SetActive(true);
            popUpWindowMessage.text = langLoader.lc.name[0].inviteErrorMsg5;
        }
    }

    public void acceptInvitationButton()
    {
        // Sends ACCEPT, then stops and resets the countdown before building the room the inviter
        // will join. createGameRoom reads the inviteRoomName set when the invitation arrived.
        networkManager.sfs.Send(new InvitationReplyRequest((Invitation)eventFromInvitation.Params["invitation"], InvitationReply.ACCEPT));

        startCountDownInvitee = false;
        invitationExpiryCached = invitationExpiry;

        createGameRoom();
        isRespondingToInvitation(false);
        invitationWindow.SetActive(false);

        multiPlayerButton.SetActive(true);
        GetComponent<AdMgr>().CloseFloatingAd();

    }

    public void refuseInvitationButton()
    {
        // Sends REFUSE and resets the same state as accepting, but creates no room.
        networkManager.sfs.Send(new InvitationReplyRequest((Invitation)eventFromInvitation.Params["invitation"], InvitationReply.REFUSE));
        invitationWindow.SetActive(false);

        startCountDownInvitee = false;
        invitationExpiryCached = invitationExpiry;

        isRespondingToInvitation(false);
        multiPlayerButton.SetActive(true);
    }

    /// <summary>
    /// Runs through Invoke after the reply message has been shown. It resets the inviter timer and
    /// text, and joins only if an accept or joinAI set joinRoom.
    /// </summary>
    private void closeWindowInviter()
    {
        invitorExpiryCached = invitationExpiry;
        invitationSentWindow.SetActive(false);
        inviterText.text = inviterTextCached;
        if (joinRoom == true)
        {
            joinGameRoom();
            GetComponent<AdMgr>().CloseFloatingAd();
        }
        multiPlayerButton.SetActive(true);
    }

    /// <summary>
    /// Sends a single user variable, so the answering state becomes visible to other clients.
    /// </summary>
    private void isRespondingToInvitation(bool response)
    {
        List<UserVariable> vars = new List<UserVariable>();
        vars.Add(new SFSUserVariable("isRespondingToInvitation", response));
        networkManager.sfs.Send(new SetUserVariablesRequest(vars));
    }

    private void createGameRoom()
    {

        //1. Create the game room.
		Debug.Log("Create the room.");
        RoomSettings roomSettings = new RoomSettings(inviteRoomName);

        roomSettings.GroupId = "private";

        roomSettings.IsGame = true;
        // Allows two players and no spectators. Both ready flags start false, and the commission
        // and bet come from networkManager, the bet being the same minBet checked before inviting.
        roomSettings.MaxUsers = 2;
        roomSettings.MaxSpectators = 0;

        List<RoomVariable> roomVariables = new List<RoomVariable>();
        roomVariables.Add(new SFSRoomVariable("player1isReady", false));
        roomVariables.Add(new SFSRoomVariable("player2isReady", false));
        roomVariables.Add(new SFSRoomVariable("comission", GetComponent<networkManager>().comission));
        roomVariables.Add(new SFSRoomVariable("bet", GetComponent<networkManager>().minBet));

        roomSettings.Variables = roomVariables;

        roomSettings.Extension = new RoomExtension("roshamboExt", "com.belrovan.mainExtension.mainExtension");
        // The true flag asks the server to join the creator automatically and leave
        // LastJoinedRoom. The creator is then recorded as player1.
        networkManager.sfs.Send(new CreateRoomRequest(roomSettings, true, networkManager.sfs.LastJoinedRoom));
        GetComponent<networkManager>().player1 = networkManager.sfs.MySelf.Name;

        //2. Disable the buttons when the room has been created.

        GetComponent<networkManager>().canvas.GetComponent<buttonsManager>().multiPlayerButtonsToggleOff();
        GetComponent<networkManager>().canvas.GetComponent<buttonsManager>().playGameOn();


    }


    private void joinGameRoom()
    {
        // Rebuilds the name from this user's own name, which is the name the invitee used in
        // createGameRoom. This runs only after the delay set in OnInvitationReply or joinAI, and
        // this user becomes player2.
        inviteRoomName = networkManager.sfs.MySelf.Name + " private";
        //1. Join the created room.
        networkManager.sfs.Send(new JoinRoomRequest(inviteRoomName));
        GetComponent<networkManager>().player2 = networkManager.sfs.MySelf.Name;

        //2. Disable the buttons when the room has been created.

        GetComponent<networkManager>().canvas.GetComponent<buttonsManager>().multiPlayerButtonsToggleOff();
        GetComponent<networkManager>().canvas.GetComponent<buttonsManager>().playGameOn();
    }

    /// <summary>
    /// Runs the same steps as the accept branch of OnInvitationReply: it stops the inviter
    /// countdown, shows the accepted text and schedules the join after 3 seconds.
    /// </summary>
    public void joinAI()
    {
        startCountDownInvitor = false;
        inviterText.text = buddyCache + langLoader.lc.name[0].inviteAccept;
        joinRoom = true;
        Invoke("closeWindowInviter", 3.0f);
    }
}
