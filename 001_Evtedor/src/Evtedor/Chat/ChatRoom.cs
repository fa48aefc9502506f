/*
 * Drives one chat session. Init stores the logic and session id and ties Disconnect to app
 * reloads. Connect picks a random configured host and builds the reply sent when the server asks
 * for auth. Update pumps received messages into OnServerMessage on the caller's thread. After
 * authComplete the room subscribes to the country channel, and to the clan channel when the player
 * has a clan. Incoming messages are kept per channel, deduplicated and capped at MaxMessagesCount;
 * the blocked list is read back from PlayerPrefs JSON on every check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Evtedor.Configuration;
using Evtedor.Gui.Controllers.Chat;
using Evtedor.SharedLogic;
using JsonFx.Json;
using UnityEngine;
using Random = System.Random;

namespace Evtedor.Chat
{
    /// <summary>
    /// The player's chat: connects to a chat host of the config, answers the server's auth request
    /// with the player's identity, joins the country and clan channels once authorized, and keeps
    /// the last messages of each channel with a count of those not yet viewed. Users the player
    /// blocked are kept in the player prefs; their messages are hidden.
    /// </summary>
    public class ChatRoom
    {
        private const string BlockedUsersKey = "chat_blocked_users";

        private readonly ChatConnection _connection = new ChatConnection();
        private readonly Dictionary<ChatChannel, List<ChatMessage>> _messages = new Dictionary<ChatChannel, List<ChatMessage>>();
        private readonly Dictionary<ChatChannel, int> _newMessages = new Dictionary<ChatChannel, int>();
        private ServerMessage _authReply;
        private ISharedLogic _logic;
        private string _sessionId;
        private ChatConnecter _connecter;
        private bool _connected;

        public event Action OnAuthComplete;
        public event Action OnDisconnected;
        public event Action<string, string> OnError;
        public event Action<ChatChannel, ChatMessage> OnMessageRecieved;
        public event Action OnNewMessagesCountChanged;
        public event Action OnSystemMessageReceived;

        public ChatRoom()
        {
            CurrentChannel = ChatChannel.Country;
            // Subscribed once, in the constructor, for the room's whole life.
            _connection.MessageReceived += OnServerMessage;
        }

        public ChatChannel CurrentChannel { get; set; }

        public bool IsAuthorized { get; private set; }

        public int MaxMessagesCount
        {
            get { return 50; }
        }

        /// <summary>
        /// There is a chat to connect to: the player is known and the config names a chat host.
        /// </summary>
        public bool IsAvailable
        {
            get { return _logic != null && Config.Instance.ChatHosts != null && Config.Instance.ChatHosts.Count > 0; }
        }

        /// <summary>
        /// Takes the player's session; an object of the session's scene then keeps the chat connected
        /// and pumped (a reload ends it with the scene, and the session's connection with it).
        /// </summary>
        public void Init(ISharedLogic logic, string sessionId)
        {
            _logic = logic;
            _sessionId = sessionId;
            // Each Init call adds another subscription; the extra calls return early in Disconnect
            // when not connected.
            GameStateManager.ReloadAppRequest += Disconnect;
            // One connecter per room; a repeated Init reuses it.
            if (_connecter == null)
            {
                _connecter = new GameObject("ChatConnecter").AddComponent<ChatConnecter>();
                _connecter.Init(this);
            }
        }

        public void Connect()
        {
            if (!IsAvailable)
                return;
            var self = _logic.Data.self;
            var hosts = Config.Instance.ChatHosts;
            // Next(count) gives an index from 0 to count - 1, e.g. three hosts pick index 0, 1 or
            // 2; no map id is sent.
            Connect(hosts[new Random().Next(hosts.Count)], Config.Instance.ChatPort, self.player.name, _sessionId,
                self.player.region, self.userId, self.clanId, null);
        }

        public void Connect(string url, int port, string userName, string authKey, string country, string userId, string clanId, string mapId)
        {
            // Set as soon as connecting starts, not when the link is up, so a second Connect does
            // nothing until Disconnect.
            if (_connected)
                return;
            _connected = true;
            // Sent only when the server asks for auth; its Country and ClanId also choose the
            // channels subscribed after authComplete.
            _authReply = new ServerMessage(ServerMessageType.reply)
            {
                Name = userName, SessionId = authKey, Country = country, UserId = userId, ClanId = clanId, MapId = mapId
            };
            _connection.ConnectToChat(url, port);
        }

        public void Disconnect()
        {
            if (!_connected)
                return;
            _connected = false;
            _connection.Disconnect();
        }

        /// <summary>
        /// Hands the messages received since the last call to their handlers, on this thread.
        /// </summary>
        public void Update()
        {
            _connection.RecieveMessages();
        }

        /// <summary>
        /// False when not authorized (nothing is sent then).
        /// </summary>
        public bool Send(string text, ChatChannel channel)
        {
            if (!IsAuthorized)
                return false;
            var message = new ServerMessage(ServerMessageType.post) { Channel = channel, Message = new ChatMessage { Text = text } };
            // True only if the connection accepted the message and the room is still authorized
            // after sending.
            return _connection.Send(message) && IsAuthorized;
        }

        public List<ChatMessage> GetFilteredMessages(ChatChannel channel)
        {
            return Messages(channel).Where(m => !IsMessageBlocked(channel, m)).ToList();
        }

        public bool IsMessageBlocked(ChatChannel channel, ChatMessage message)
        {
            // System messages are never hidden; blocks match on UserId alone.
            return !message.System && GetBlockedUsers().Any(u => u.UserId == message.UserId);
        }

        public int NewMessagesCount(ChatChannel channel)
        {
            int count;
            return _newMessages.TryGetValue(channel, out count) ? count : 0;
        }

        public void SetChannelViewed(ChatChannel channel)
        {
            // No event is raised when the count is already zero.
            if (NewMessagesCount(channel) == 0)
                return;
            _newMessages[channel] = 0;
            if (OnNewMessagesCountChanged != null)
                OnNewMessagesCountChanged();
        }

        public List<ChatUser> GetBlockedUsers()
        {
            // A missing or empty entry gives an empty list.
            var json = PlayerPrefs.GetString(BlockedUsersKey, null);
            return string.IsNullOrEmpty(json) ? new List<ChatUser>() : JsonReader.Deserialize<List<ChatUser>>(json);
        }

        public void BlockUser(ChatUser user)
        {
            var blocked = GetBlockedUsers();
            // A user already blocked by UserId is not added twice.
            if (blocked.Any(u => u.UserId == user.UserId))
                return;
            blocked.Add(user);
            PlayerPrefs.SetString(BlockedUsersKey, JsonWriter.Serialize(blocked));
            PlayerPrefs.Save();
            // What shows the channels' last and new messages leaves the blocked user's out.
            if (OnNewMessagesCountChanged != null)
                OnNewMessagesCountChanged();
        }

        public void UnblockUser(ChatUser user)
        {
            var blocked = GetBlockedUsers();
            // Removes every entry with that UserId; unlike BlockUser, no count event is raised.
            blocked.RemoveAll(u => u.UserId == user.UserId);
            PlayerPrefs.SetString(BlockedUsersKey, JsonWriter.Serialize(blocked));
            PlayerPrefs.Save();
        }

        private List<ChatMessage> Messages(ChatChannel channel)
        {
            List<ChatMessage> list;
            // A channel's list is made the first time it is asked for.
            if (!_messages.TryGetValue(channel, out list))
                _messages[channel] = list = new List<ChatMessage>();
            return list;
        }

        private void OnServerMessage(ServerMessage message)
        {
            switch (message.Type)
            {
                case ServerMessageType.auth:
                    // Answers with the reply built by the last Connect.
                    _connection.Send(_authReply);
                    break;
                case ServerMessageType.authComplete:
                    IsAuthorized = true;
                    _connection.Send(new ServerMessage(ServerMessageType.subscribe) { Channel = ChatChannel.Country, Country = _authReply.Country });
                    if (!string.IsNullOrEmpty(_authReply.ClanId))
                        _connection.Send(new ServerMessage(ServerMessageType.subscribe) { Channel = ChatChannel.Clan, ClanId = _authReply.ClanId });
                    if (OnAuthComplete != null)
                        OnAuthComplete();
                    break;
                case ServerMessageType.disconnected:
                    // Clears authorization but not _connected, so Connect stays a no-op until
                    // Disconnect is called.
                    IsAuthorized = false;
                    if (OnDisconnected != null)
                        OnDisconnected();
                    break;
                case ServerMessageType.error:
                    Tracer.LogWarning("Chat error " + message.ErrorCode + ": " + message.ErrorMessage, TagType.Chat);
                    if (OnError != null)
                        OnError(message.ErrorCode, message.ErrorMessage);
                    break;
                case ServerMessageType.message:
                    // History comes first, then the message itself; null entries are skipped, and
                    // with no history only the message is added.
                    foreach (var chatMessage in (message.History ?? new ChatMessage[0]).Concat(new[] { message.Message }).Where(m => m != null))
                        AddMessage(message.Channel, chatMessage);
                    break;
            }
        }

        private void AddMessage(ChatChannel channel, ChatMessage message)
        {
            var list = Messages(channel);
            // Contains relies on ChatMessage's equality, so a message already stored is neither
            // added nor counted again.
            if (list.Contains(message))
                return;
            list.Add(message);
            // The 51st message drops the oldest one, keeping 50.
            if (list.Count > MaxMessagesCount)
                list.RemoveAt(0);
            if (message.System && OnSystemMessageReceived != null)
                OnSystemMessageReceived();
            // Blocked users' messages are still stored and raised here; only the new count leaves
            // them out.
            if (OnMessageRecieved != null)
                OnMessageRecieved(channel, message);
            if (IsMessageBlocked(channel, message))
                return;
            _newMessages[channel] = NewMessagesCount(channel) + 1;
            if (OnNewMessagesCountChanged != null)
                OnNewMessagesCountChanged();
        }
    }
}
