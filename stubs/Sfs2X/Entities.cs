// Stand-in for the SmartFoxServer 2X client API's entities, data and variables (Sfs2X.Core,
// Sfs2X.Entities, Sfs2X.Entities.Data, Sfs2X.Entities.Invitation, Sfs2X.Entities.Variables):
// the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public string Type { get; }
        public Dictionary<string, object> Params { get; }
        public BaseEvent(string type, Dictionary<string, object> args) { Type = type; Params = args; }
    }

    public static class SFSEvent
    {
        public const string CONNECTION = "connection";
        public const string LOGIN = "login";
        public const string ROOM_JOIN = "roomJoin";
        public const string ROOM_JOIN_ERROR = "roomJoinError";
        public const string ROOM_CREATION_ERROR = "roomCreationError";
        public const string INVITATION = "invitation";
        public const string INVITATION_REPLY = "invitationReply";
        public const string INVITATION_REPLY_ERROR = "invitationReplyError";
        public const string EXTENSION_RESPONSE = "extensionResponse";
    }
}

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        void PutUtfString(string key, string value);
        string GetUtfString(string key);
    }

    public class SFSObject : ISFSObject
    {
        readonly Dictionary<string, object> data = new Dictionary<string, object>();
        public void PutUtfString(string key, string value) => data[key] = value;
        public string GetUtfString(string key) => data.TryGetValue(key, out object value) ? (string)value : null;
    }
}

namespace Sfs2X.Entities.Variables
{
    public class UserVariable
    {
        public string Name { get; }
        public object Value { get; }
        public UserVariable(string name, object value) { Name = name; Value = value; }
        public bool GetBoolValue() => (bool)Value;
    }

    public class SFSUserVariable : UserVariable
    {
        public SFSUserVariable(string name, object value) : base(name, value) { }
    }

    public class RoomVariable : UserVariable
    {
        public RoomVariable(string name, object value) : base(name, value) { }
    }

    public class SFSRoomVariable : RoomVariable
    {
        public SFSRoomVariable(string name, object value) : base(name, value) { }
    }
}

namespace Sfs2X.Entities.Invitation
{
    using Sfs2X.Entities.Data;

    public enum InvitationReply { ACCEPT = 0, REFUSE = 1 }

    public class Invitation
    {
        internal DateTime expires;
        public User Inviter { get; internal set; }
        public int SecondsForAnswer { get; internal set; }
        public ISFSObject Params { get; internal set; }
    }
}

namespace Sfs2X.Entities
{
    using Sfs2X.Entities.Variables;

    public class User
    {
        internal readonly Dictionary<string, UserVariable> variables = new Dictionary<string, UserVariable>();
        internal bool online = true;
        public string Name { get; }
        public User(string name) { Name = name; }
        public bool ContainsVariable(string name) => variables.ContainsKey(name);
        public UserVariable GetVariable(string name) => variables.TryGetValue(name, out UserVariable v) ? v : null;
    }

    public class Room
    {
        internal readonly List<User> users = new List<User>();
        public string Name { get; }
        public string GroupId { get; internal set; } = "default";
        public bool IsGame { get; internal set; }
        public int MaxUsers { get; internal set; } = 100;
        public List<RoomVariable> Variables { get; internal set; } = new List<RoomVariable>();
        public Room(string name) { Name = name; }
        public List<User> UserList => users.ToList();
        public bool ContainsUser(User user) => users.Contains(user);
    }

    public class Buddy
    {
        public string Name { get; }
        public Buddy(string name) { Name = name; }
        /// <summary>Logged in and showing the online state to buddies.</summary>
        public bool IsOnline => Zone.users.TryGetValue(Name, out User user) && user.online;
    }

    public class UserManager
    {
        /// <summary>
        /// Users are looked up in the shared in-process zone, so any logged-in user is found,
        /// unlike the SmartFoxServer client, whose UserManager knows only the users the server has
        /// told it about.
        /// </summary>
        public User GetUserByName(string name) => Zone.users.TryGetValue(name, out User user) ? user : null;
    }

    public class RoomManager
    {
        public Room GetRoomByName(string name) => Zone.rooms.FirstOrDefault(r => r.Name == name);
    }

    public class BuddyManager
    {
        internal readonly List<Buddy> buddies = new List<Buddy>();
        public Buddy GetBuddyByName(string name) => buddies.FirstOrDefault(b => b.Name == name);
    }
}
