/*
 * Exercises the online features against a running game server: login into the lobby, the player
 * stats window, and invitations sent and received. Each test logs in through the game helper and
 * then checks scene objects by their path. A second client from kim() plays the other user. Its
 * invitation events collect in kimEvents and are only dispatched when ProcessEvents is called on
 * that client, so tests pump it after each action Kim must see. game.until waits for server
 * replies, while game.wait lets timed UI changes pass.
 */
using System.Collections.Generic;
using System.Linq;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Invitation;
using Sfs2X.Requests;
using Sfs2X.Requests.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class onlineTests
{
    /// <summary>
    /// Both listeners in kim() add to this one list, so invitations and replies keep their arrival
    /// order. Tests read the newest with Last() or demand exactly one with Single(). xUnit builds a
    /// new instance for each test, so the list starts empty every time.
    /// </summary>
    readonly List<BaseEvent> kimEvents = new List<BaseEvent>();

    // The other user, on a second client of the same zone.
    SmartFox kim()
    {
        var sfs = new SmartFox();
        sfs.AddEventListener(SFSEvent.INVITATION, kimEvents.Add);
        sfs.AddEventListener(SFSEvent.INVITATION_REPLY, kimEvents.Add);
        // The connect, login and join calls are queued without waiting for replies, and the single
        // ProcessEvents below dispatches whatever has arrived by then.
        sfs.Connect("localhost", 9933);
        sfs.Send(new LoginRequest("Kim", "", "Roshambo"));
        sfs.Send(new JoinRoomRequest("lobby"));
        sfs.ProcessEvents();
        kimEvents.Clear(); // Ida's invitation on joining the lobby
        return sfs;
    }

    /// <summary>
    /// Sends getUserStats to the name label of a player's list entry, which is found by using the
    /// player's name as its object name.
    /// </summary>
    static void stats(string player) => game.find("networkManager.playerListParent/" + player + "/name").SendMessage("getUserStats");

    static string invite(string buddy)
    {
        // Hides the popup first, so a message left from an earlier attempt can't be read as this
        // attempt's result.
        game.find("invitationManager.popUpWindow").SetActive(false);
        game.find("invitationManager.buddy").GetComponent<Text>().text = buddy;
        game.call("InviteUserButtonClick");
        // Returns the refusal message, or null when no popup opened, which the tests treat as the
        // invitation having gone out.
        return game.shown("invitationManager.popUpWindow") ? game.text("invitationManager.popUpWindowMessage") : null;
    }

    [Fact]
    public void after_login_the_player_is_in_the_lobby_with_buddies_and_the_player_list()
    {
        game.login("Ann");
        Assert.True(networkManager.sfs.IsConnected);
        Assert.Equal("lobby", networkManager.sfs.LastJoinedRoom.Name);
        Assert.NotNull(networkManager.sfs.BuddyManager.GetBuddyByName("Bob"));
        // Skip(1) drops the list parent from the tree walk, and the "name" labels under each entry
        // are filtered out, leaving one entry name per player.
        string[] entries = scene.tree(game.find("networkManager.playerListParent").transform).Skip(1).Where(t => t.name != "name").Select(t => t.name).ToArray();
        // A subset check, because the lobby may hold more users than these; Cid must be absent.
        Assert.Subset(new HashSet<string>(entries), new HashSet<string> { "Rosh", "Bob", "Eve", "Fay", "Gus", "Ann" });
        Assert.DoesNotContain("Cid", entries);
        Assert.Equal("Bob", game.text("networkManager.playerListParent/Bob/name"));
    }

    [Fact]
    public void player_stats_show_the_player_with_a_challenge_only_for_a_buddy_else_the_connection_messages()
    {
        game.login("Ann");
        stats("Bob");
        Assert.True(game.shown("invitationManager.playerStatsWindow"));
        Assert.Equal("Bob", game.text("invitationManager.buddy"));
        // The challenge button appears for Bob, a buddy, but not for Gus.
        Assert.True(game.shown("buddyManager.challengeButton"));
        stats("Gus");
        Assert.Equal("Gus", game.text("invitationManager.buddy"));
        Assert.False(game.shown("buddyManager.challengeButton"));

        // After Disconnect the client object still exists and gives one message, while a null
        // client gives the other.
        networkManager.sfs.Disconnect();
        stats("Bob");
        Assert.Equal("You are not connected to the server.", game.text("invitationManager.popUpWindowMessage"));
        networkManager.sfs = null;
        stats("Bob");
        Assert.Equal("There is no connection to the server.", game.text("invitationManager.popUpWindowMessage"));
    }

    [Fact]
    public void inviting_the_computer_player_joins_its_game_room()
    {
        game.login("Ann");
        stats("Rosh");
        // Null means no refusal popup; the computer player then accepts on its own, with no second
        // client needed.
        Assert.Null(invite("Rosh"));
        Assert.True(game.shown("invitationManager.invitationSentWindow"));
        game.until(() => game.text("invitationManager.inviterText") == "Rosh accepted your invitation!");
        game.until(() => networkManager.sfs.LastJoinedRoom.Name == "Ann private");
        Assert.False(game.shown("invitationManager.invitationSentWindow"));
        Assert.True(game.shown("buttonsManager.gameWindow"));
        Assert.False(game.shown("buttonsManager.multiPlayerButtons"));
        Assert.False(game.shown("AdMgr.floatingAd"));
        Assert.Equal("Ann", game.get<networkManager>().player2);
    }

    [Fact]
    public void each_refusal_of_an_invitation_shows_its_message()
    {
        // The coin check needs Max, who is then disconnected, so the next login as Ann starts
        // fresh and Max counts as offline below.
        game.login("Max");
        Assert.Equal("You do not have enough coins to play.", invite("Bob"));
        networkManager.sfs.Disconnect();

        game.login("Ann");
        Assert.Equal("Your buddy is not in the lobby.", invite("Cid"));
        Assert.Equal("Your buddy is offline.", invite("Fay"));
        Assert.Equal("Your buddy is offline.", invite("Max"));
        Assert.Equal("Your buddy is answering another invitation.", invite("Eve"));
        // An open invitation window alone triggers this refusal, so the test opens it directly and
        // closes it before the last case.
        game.find("invitationManager.invitationWindow").SetActive(true);
        Assert.Equal("Answer your own invitation first.", invite("Bob"));
        game.find("invitationManager.invitationWindow").SetActive(false);
        // Joining another room leaves the lobby, which the final check needs.
        networkManager.sfs.Send(new JoinRoomRequest("arena"));
        Assert.Equal("You must be in the lobby to invite a buddy.", invite("Bob"));
    }

    [Fact]
    public void the_inviter_sees_a_buddy_accept_or_refuse()
    {
        SmartFox other = kim();
        game.login("Ann");
        invite("Kim");
        other.ProcessEvents();
        // Single() proves exactly one invitation reached Kim since kim() cleared the list.
        var invitation = (Invitation)kimEvents.Single().Params["invitation"];
        Assert.Equal("Ann", invitation.Inviter.Name);
        // Kim creates the game room named after the inviter and then accepts, and Ann's client is
        // expected to land in that room.
        other.Send(new CreateRoomRequest(new RoomSettings("Ann private") { IsGame = true, MaxUsers = 2 }, true, other.LastJoinedRoom));
        other.Send(new InvitationReplyRequest(invitation, InvitationReply.ACCEPT));
        game.until(() => game.text("invitationManager.inviterText") == "Kim accepted your invitation!");
        game.until(() => networkManager.sfs.LastJoinedRoom.Name == "Ann private");

        // Kim returns to the lobby and Ann logs in again, resetting both sides for the refusal
        // round.
        other.Send(new JoinRoomRequest("lobby"));
        game.login("Ann");
        invite("Kim");
        other.ProcessEvents();
        other.Send(new InvitationReplyRequest((Invitation)kimEvents.Last().Params["invitation"], InvitationReply.REFUSE));
        game.until(() => game.text("invitationManager.inviterText") == "Kim refused your invitation.");
        // Waits just past two seconds, after which the sent window must be closed and Ann still in
        // the lobby.
        game.wait(2.1f);
        Assert.False(game.shown("invitationManager.invitationSentWindow"));
        Assert.Equal("lobby", networkManager.sfs.LastJoinedRoom.Name);
    }

    [Fact]
    public void an_invitation_received_can_be_accepted_refused_or_left_to_expire()
    {
        SmartFox other = kim();
        // Sends an invitation with a five second expiry and a custom text under "msg", then waits
        // for Ann's window.
        void invitedByKim()
        {
            var message = new SFSObject();
            message.PutUtfString("msg", "Play?");
            other.Send(new InviteUsersRequest(new List<object> { other.UserManager.GetUserByName("Ann") }, 5, message));
            game.until(() => game.shown("invitationManager.invitationWindow"));
        }
        // Reads the user variable the game sets while an invitation window is open.
        bool responding() => networkManager.sfs.MySelf.GetVariable("isRespondingToInvitation").GetBoolValue();

        game.login("Ann");
        invitedByKim();
        Assert.Equal("Kim invites you to a match", game.text("invitationManager.invitationWindowTitleText"));
        // The body joins the custom text and the expiry seconds.
        Assert.Equal("Play?\nSeconds to answer: 5.", game.text("invitationManager.invitationWindowBoddyText"));
        Assert.True(responding());
        game.wait(1.1f);
        // After 1.1 seconds the countdown has gone from 5 to 4.
        Assert.Equal("4", game.text("invitationManager.countdownTimerInvitee"));
        game.call("acceptInvitationButton");
        other.ProcessEvents();
        // The reply arrives in the event params as an int, so the enum is cast before comparing.
        Assert.Equal((int)InvitationReply.ACCEPT, kimEvents.Last().Params["reply"]);
        game.until(() => networkManager.sfs.LastJoinedRoom.Name == "Kim private");
        Assert.True(game.shown("buttonsManager.gameWindow"));
        Assert.False(responding());

        game.login("Ann");
        invitedByKim();
        game.call("refuseInvitationButton");
        other.ProcessEvents();
        Assert.Equal((int)InvitationReply.REFUSE, kimEvents.Last().Params["reply"]);
        Assert.False(game.shown("invitationManager.invitationWindow"));

        invitedByKim();
        // 5.2 seconds passes the five second expiry, so the window closes unanswered and the
        // responding flag is cleared.
        game.wait(5.2f);
        Assert.False(game.shown("invitationManager.invitationWindow"));
        Assert.True(game.shown("invitationManager.multiPlayerButton"));
        Assert.False(responding());
    }
}
