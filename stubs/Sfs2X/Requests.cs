// Stand-in for the SmartFoxServer 2X client API's requests (Sfs2X.Requests and its Buddylist and
// Game namespaces). Each request carries out its effect on the in-process zone (SmartFox.cs) and
// queues the events that the real server would send.
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Entities.Invitation;

namespace Sfs2X.Requests
{
    public interface IRequest
    {
        void Execute(SmartFox sfs);
    }

    public class LoginRequest : IRequest
    {
        readonly string userName;
        /// <summary>
        /// The password and zone name are ignored here, unlike the SmartFoxServer client, which
        /// sends them to the server to be checked and to choose the zone.
        /// </summary>
        public LoginRequest(string userName, string password, string zoneName) { this.userName = userName; }

        public void Execute(SmartFox sfs)
        {
            Zone.LogIn(sfs, userName);
            sfs.Dispatch(SFSEvent.LOGIN, "user", sfs.MySelf);
        }
    }

    public class JoinRoomRequest : IRequest
    {
        readonly object id;
        public JoinRoomRequest(object id) { this.id = id; }

        public void Execute(SmartFox sfs)
        {
            Room room = sfs.RoomManager.GetRoomByName(id.ToString());
            if (room == null)
                sfs.Dispatch(SFSEvent.ROOM_JOIN_ERROR, "errorMessage", "The room " + id + " does not exist.");
            else if (room.users.Count >= room.MaxUsers)
                sfs.Dispatch(SFSEvent.ROOM_JOIN_ERROR, "errorMessage", "The room " + id + " is full.");
            else
                Zone.Join(sfs, room, sfs.LastJoinedRoom);
        }
    }

    public class RoomExtension
    {
        public string Id { get; }
        public string ClassName { get; }
        public RoomExtension(string id, string className) { Id = id; ClassName = className; }
    }

    public class RoomSettings
    {
        public string Name { get; }
        public string GroupId { get; set; }
        public bool IsGame { get; set; }
        public int MaxUsers { get; set; }
        public int MaxSpectators { get; set; }
        public List<RoomVariable> Variables { get; set; }
        public RoomExtension Extension { get; set; }
        public RoomSettings(string name) { Name = name; }
    }

    public class CreateRoomRequest : IRequest
    {
        readonly RoomSettings settings;
        readonly bool autoJoin;
        readonly Room roomToLeave;

        public CreateRoomRequest(RoomSettings settings, bool autoJoin, Room roomToLeave)
        {
            this.settings = settings; this.autoJoin = autoJoin; this.roomToLeave = roomToLeave;
        }

        public void Execute(SmartFox sfs)
        {
            if (sfs.RoomManager.GetRoomByName(settings.Name) != null)
            {
                sfs.Dispatch(SFSEvent.ROOM_CREATION_ERROR, "errorMessage", "The room " + settings.Name + " already exists.");
                return;
            }
            Room room = Zone.GetOrAddRoom(settings.Name);
            room.GroupId = settings.GroupId;
            room.IsGame = settings.IsGame;
            room.MaxUsers = settings.MaxUsers;
            // MaxSpectators and Extension are not applied to the room, unlike the server, which
            // sets both up when it creates the room.
            room.Variables = settings.Variables ?? new List<RoomVariable>();
            if (Zone.guests.Remove(settings.Name, out User guest)) room.users.Add(guest);
            if (autoJoin) Zone.Join(sfs, room, roomToLeave);
        }
    }

    public class SetUserVariablesRequest : IRequest
    {
        readonly List<UserVariable> variables;
        public SetUserVariablesRequest(List<UserVariable> variables) { this.variables = variables; }
        public void Execute(SmartFox sfs) => variables.ForEach(v => Zone.Set(sfs.MySelf, v));
    }

    public class InvitationReplyRequest : IRequest
    {
        readonly Invitation invitation;
        readonly InvitationReply reply;
        public InvitationReplyRequest(Invitation invitation, InvitationReply reply) { this.invitation = invitation; this.reply = reply; }

        public void Execute(SmartFox sfs)
        {
            Zone.clients.TryGetValue(invitation.Inviter, out SmartFox inviter);
            bool zoneUser = inviter == null && Zone.users.GetValueOrDefault(invitation.Inviter.Name) == invitation.Inviter;
            if (DateTime.UtcNow > invitation.expires || inviter == null && !zoneUser)
            {
                sfs.Dispatch(SFSEvent.INVITATION_REPLY_ERROR, "errorCode", 31, "errorMessage", "The invitation has expired or its sender has left.");
                return;
            }
            // A zone user who invited waits to join the room that the player makes for it.
            if (zoneUser && reply == InvitationReply.ACCEPT) Zone.guests[invitation.Inviter.Name + " private"] = invitation.Inviter;
            inviter?.Dispatch(SFSEvent.INVITATION_REPLY, "invitee", sfs.MySelf, "reply", (int)reply, "data", null);
        }
    }

    /// <summary>A call to a zone extension; the zone knows "inviteAi".</summary>
    public class ExtensionRequest : IRequest
    {
        readonly string extCmd;
        readonly ISFSObject parameters;
        public ExtensionRequest(string extCmd, ISFSObject parameters) { this.extCmd = extCmd; this.parameters = parameters; }

        public void Execute(SmartFox sfs)
        {
            if (extCmd != "inviteAi" || Zone.computerPlayer == null) return;
            // The computer player takes the invitation: the game room is made with it inside.
            Zone.MakeGameRoom(sfs.MySelf.Name + " private", Zone.computerPlayer);
            sfs.Dispatch(SFSEvent.EXTENSION_RESPONSE, "cmd", extCmd, "params", parameters);
        }
    }
}

namespace Sfs2X.Requests.Buddylist
{
    public class InitBuddyListRequest : IRequest
    {
        public void Execute(SmartFox sfs)
        {
            sfs.BuddyManager.buddies.Clear();
            sfs.BuddyManager.buddies.AddRange(Zone.BuddiesOf(sfs.MySelf.Name).Select(name => new Buddy(name)));
        }
    }

    public class GoOnlineRequest : IRequest
    {
        readonly bool online;
        public GoOnlineRequest(bool online) { this.online = online; }
        /// <summary>
        /// Only the local flag changes here, and Buddy.IsOnline reads it; the SmartFoxServer client
        /// instead sends the state to the server, which tells the user's buddies.
        /// </summary>
        public void Execute(SmartFox sfs) => sfs.MySelf.online = online;
    }
}

namespace Sfs2X.Requests.Game
{
    public class InviteUsersRequest : IRequest
    {
        readonly List<object> invitedUsers;
        readonly int secondsForAnswer;
        readonly ISFSObject parameters;

        public InviteUsersRequest(List<object> invitedUsers, int secondsForAnswer, ISFSObject parameters)
        {
            this.invitedUsers = invitedUsers; this.secondsForAnswer = secondsForAnswer; this.parameters = parameters;
        }

        public void Execute(SmartFox sfs)
        {
            foreach (User invitee in invitedUsers.OfType<User>())
            {
                if (Zone.clients.TryGetValue(invitee, out SmartFox client))
                {
                    Zone.Invite(sfs.MySelf, client, secondsForAnswer, parameters);
                }
                else if (Zone.answers.TryGetValue(invitee, out InvitationReply answer))
                {
                    // A zone user that answers: on accept it makes the inviter's game room, as the
                    // invitee's createGameRoom would, and waits in it.
                    if (answer == InvitationReply.ACCEPT) Zone.MakeGameRoom(sfs.MySelf.Name + " private", invitee).GroupId = "private";
                    sfs.Dispatch(SFSEvent.INVITATION_REPLY, "invitee", invitee, "reply", (int)answer, "data", null);
                }
            }
        }
    }
}
