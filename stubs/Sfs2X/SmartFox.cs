// Stand-in for the SmartFoxServer 2X client (Sfs2X.SmartFox and its requests) together with an
// in-process stand-in of the server's zone, shared by every SmartFox object of the process. The
// zone's computer player, the users already in it and the buddy lists come from zone.txt beside
// this file (the setting SFS_ZONE_DATA names another). A request changes the zone at once; the
// events it causes wait in each client's queue until that client's ProcessEvents runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Invitation;
using Sfs2X.Entities.Variables;

namespace Sfs2X
{
    public class SmartFox
    {
        readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        readonly Queue<BaseEvent> events = new Queue<BaseEvent>();

        public bool IsConnected { get; private set; }
        public User MySelf { get; internal set; }
        public Room LastJoinedRoom { get; internal set; }
        public UserManager UserManager { get; } = new UserManager();
        public RoomManager RoomManager { get; } = new RoomManager();
        public BuddyManager BuddyManager { get; } = new BuddyManager();

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            if (!listeners.ContainsKey(eventType)) listeners[eventType] = new List<EventListenerDelegate>();
            listeners[eventType].Add(listener);
        }

        /// <summary>
        /// Host and port are ignored and no network is used, so the connection always succeeds and
        /// its CONNECTION event waits in the queue until ProcessEvents runs. The real client
        /// reports the success or failure of an actual connection to the server.
        /// </summary>
        public void Connect(string host, int port)
        {
            IsConnected = true;
            Dispatch(SFSEvent.CONNECTION, "success", true);
        }

        /// <summary>
        /// Unlike the real client, which queues a CONNECTION_LOST event when it disconnects, this
        /// one queues no event: it only logs the user out of the shared zone and marks itself
        /// disconnected.
        /// </summary>
        public void Disconnect()
        {
            if (MySelf != null) Zone.LogOut(MySelf);
            IsConnected = false;
        }

        public void Send(Requests.IRequest request)
        {
            if (IsConnected && (MySelf != null || request is Requests.LoginRequest)) request.Execute(this);
        }

        public void ProcessEvents()
        {
            while (events.Count > 0)
            {
                BaseEvent evt = events.Dequeue();
                if (listeners.TryGetValue(evt.Type, out List<EventListenerDelegate> list))
                    foreach (EventListenerDelegate listener in list.ToList()) listener(evt);
            }
        }

        internal void Dispatch(string type, params object[] keysAndValues)
        {
            var args = new Dictionary<string, object>();
            for (int i = 0; i < keysAndValues.Length; i += 2) args[(string)keysAndValues[i]] = keysAndValues[i + 1];
            events.Enqueue(new BaseEvent(type, args));
        }
    }

    /// <summary>The server's zone, in this process.</summary>
    internal static class Zone
    {
        internal static readonly Dictionary<string, User> users = new Dictionary<string, User>();
        internal static readonly Dictionary<User, SmartFox> clients = new Dictionary<User, SmartFox>();
        internal static readonly List<Room> rooms = new List<Room>();
        static readonly Dictionary<string, List<string>> buddyLists = new Dictionary<string, List<string>>();
        internal static User computerPlayer;
        // Zone users that act as players: the answer each gives to every invitation, and the
        // seconds and message of the invitation each sends to a player joining the lobby.
        internal static readonly Dictionary<User, InvitationReply> answers = new Dictionary<User, InvitationReply>();
        static readonly Dictionary<User, (int seconds, string message)> inviters = new Dictionary<User, (int, string)>();
        // Zone users that accepted a player's invitation, by the game room they wait for.
        internal static readonly Dictionary<string, User> guests = new Dictionary<string, User>();

        static Zone()
        {
            string path = Environment.GetEnvironmentVariable("SFS_ZONE_DATA") ?? Path.Combine(AppContext.BaseDirectory, "Sfs2X", "zone.txt");
            foreach (string line in File.ReadAllLines(path).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words[0] == "ai")
                {
                    computerPlayer = Enter(words[1], true, "lobby");
                }
                else if (words[0] == "user")
                {
                    User user = Enter(words[1], false, words[2]);
                    user.online = !words.Contains("hidden");
                    if (words.Contains("responding")) Set(user, new SFSUserVariable("isRespondingToInvitation", true));
                    if (words.Contains("accepts")) answers[user] = InvitationReply.ACCEPT;
                    if (words.Contains("refuses")) answers[user] = InvitationReply.REFUSE;
                    int invites = Array.IndexOf(words, "invites");
                    if (invites > 0) inviters[user] = (int.Parse(words[invites + 1]), string.Join(" ", words.Skip(invites + 2)));
                }
                else if (words[0] == "buddies")
                {
                    buddyLists[words[1]] = words.Skip(2).ToList();
                }
            }
        }

        static User Enter(string name, bool ai, string roomName)
        {
            var user = new User(name);
            Set(user, new SFSUserVariable("ai", ai));
            users[name] = user;
            GetOrAddRoom(roomName).users.Add(user);
            return user;
        }

        internal static Room GetOrAddRoom(string name)
        {
            Room room = rooms.FirstOrDefault(r => r.Name == name);
            if (room == null) rooms.Add(room = new Room(name));
            return room;
        }

        /// <summary>A game room "NAME private" for two, with the given user already inside.</summary>
        internal static Room MakeGameRoom(string name, User inside)
        {
            Room room = GetOrAddRoom(name);
            room.IsGame = true;
            room.MaxUsers = 2;
            if (!room.users.Contains(inside)) room.users.Add(inside);
            return room;
        }

        internal static void Invite(User inviter, SmartFox invitee, int seconds, ISFSObject parameters)
        {
            var invitation = new Invitation
            {
                Inviter = inviter, SecondsForAnswer = seconds, Params = parameters,
                expires = DateTime.UtcNow.AddSeconds(seconds + 1)
            };
            invitee.Dispatch(SFSEvent.INVITATION, "invitation", invitation);
        }

        internal static void Set(User user, UserVariable variable) => user.variables[variable.Name] = variable;

        internal static void LogIn(SmartFox client, string name)
        {
            if (users.TryGetValue(name, out User old)) LogOut(old);
            var user = new User(name);
            Set(user, new SFSUserVariable("ai", false));
            users[name] = user;
            clients[user] = client;
            client.MySelf = user;
        }

        internal static void LogOut(User user)
        {
            users.Remove(user.Name);
            clients.Remove(user);
            foreach (Room room in rooms.ToList()) Leave(room, user);
        }

        internal static List<string> BuddiesOf(string name) =>
            buddyLists.TryGetValue(name, out List<string> own) ? own : buddyLists.TryGetValue("*", out List<string> all) ? all : new List<string>();

        internal static void Join(SmartFox client, Room room, Room roomToLeave)
        {
            if (roomToLeave != null && roomToLeave != room) Leave(roomToLeave, client.MySelf);
            if (!room.users.Contains(client.MySelf)) room.users.Add(client.MySelf);
            client.LastJoinedRoom = room;
            client.Dispatch(SFSEvent.ROOM_JOIN, "room", room);
            if (room.Name != "lobby") return;
            foreach (KeyValuePair<User, (int seconds, string message)> inviter in inviters)
            {
                var parameters = new SFSObject();
                parameters.PutUtfString("msg", inviter.Value.message);
                Invite(inviter.Key, client, inviter.Value.seconds, parameters);
            }
        }

        /// <summary>A game room goes when its last player leaves (zone users in it go too); the lobby stays.</summary>
        internal static void Leave(Room room, User user)
        {
            if (room.users.Remove(user) && room.IsGame && !room.users.Any(clients.ContainsKey)) rooms.Remove(room);
        }
    }
}
