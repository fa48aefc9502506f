// Stand-in for the game server's messages to a player, as its support sends them. An inbox message
// (route support/inbox: its title and text, published as the message's locale file on the CDN,
// inbox/<id>.json; its type, reward and duration) goes to the player as an "inbox" service, in the
// answer to its next batch or init; the player's chat connections get a system message on the
// player's own channel, on which the client pings the server. The server's copy of the state takes
// the service when it is delivered, and the client's useServices command uses it on both. A
// personal message (route support/message: a text) goes in the answer to the player's next init,
// until the client deletes it (deleteUserMessage, by its session).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>Services waiting for the player's next answer, by user id.</summary>
		private readonly Dictionary<string, List<JsonObject>> _undelivered = new Dictionary<string, List<JsonObject>>();
		/// <summary>Services delivered and not yet used by the client's useServices, by user id.</summary>
		private readonly Dictionary<string, List<JsonObject>> _unused = new Dictionary<string, List<JsonObject>>();
		/// <summary>Personal messages (id to text) not yet deleted, by user id.</summary>
		private readonly Dictionary<string, Dictionary<string, string>> _personalMessages = new Dictionary<string, Dictionary<string, string>>();
		/// <summary>The inbox messages' locale files, by their path on the CDN.</summary>
		private readonly Dictionary<string, string> _inboxLocales = new Dictionary<string, string>();
		private int _lastMessageId;

		/// <summary>The user named by the request's userId, else the last registered one.</summary>
		private User Addressee(NameValueCollection f)
		{
			return _users.TryGetValue(f["userId"] ?? _users.Count.ToString(), out var user) ? user : null;
		}

		private string SendInboxMessage(NameValueCollection f)
		{
			var user = Addressee(f);
			if (user?.Context == null)
				return Error("OdinUserNotFound", "no player " + f["userId"] + " with a state");
			if (string.IsNullOrEmpty(f["title"]) || string.IsNullOrEmpty(f["text"]))
				return Error("CommonError", "a message needs a title and a text");
			var id = (++_lastMessageId).ToString();
			var localeFile = "inbox/" + id + ".json";
			_inboxLocales[localeFile] = new JsonObject
			{
				["en"] = new JsonObject { ["inbox_" + id + "_title"] = f["title"], ["inbox_" + id + "_text"] = f["text"] }
			}.ToJsonString();
			var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			var message = new JsonObject
			{
				["id"] = id, ["type"] = f["type"] ?? "message", ["title"] = "inbox_" + id + "_title", ["description"] = "inbox_" + id + "_text",
				["time"] = now, ["duration"] = double.Parse(f["duration"] ?? "604800000"), ["localeUrl"] = localeFile
			};
			if (!string.IsNullOrEmpty(f["reward"]))
				message["reward"] = JsonNode.Parse(f["reward"]);
			Services(_undelivered, user).Add(new JsonObject { ["id"] = "inbox" + id, ["type"] = "inbox", ["data"] = message });
			foreach (var client in _chatClients.Where(c => c.User == user))
				ChatSend(client, new JsonObject
				{
					["type"] = "message", ["channel"] = "User",
					["message"] = new JsonObject { ["system"] = true, ["time"] = now, ["text"] = message["title"].DeepClone(), ["userId"] = user.Id, ["args"] = new JsonArray() }
				});
			return new JsonObject { ["id"] = id }.ToJsonString();
		}

		private string SendPersonalMessage(NameValueCollection f)
		{
			var user = Addressee(f);
			if (user == null)
				return Error("OdinUserNotFound", "no player " + f["userId"]);
			if (string.IsNullOrEmpty(f["text"]))
				return Error("CommonError", "a message needs a text");
			var id = (++_lastMessageId).ToString();
			PersonalMessages(user.Id)[id] = f["text"];
			return new JsonObject { ["id"] = id }.ToJsonString();
		}

		/// <summary>The client read a personal message: it is not sent again.</summary>
		private string DeleteUserMessage(NameValueCollection f)
		{
			var user = _users.Values.FirstOrDefault(u => u.SessionId != null && u.SessionId == f["sessionId"]);
			if (user == null)
				return Error("OdinInvalidSession", "no session " + f["sessionId"]);
			PersonalMessages(user.Id).Remove(f["messageId"] ?? "");
			return "{}";
		}

		/// <summary>The services the answer delivers (a new session's answer: all not yet used), added to
		/// the server's copy of the state as the client adds them. Within a session, new ones wait until
		/// the client used those delivered before, so that each useServices uses the same on both.</summary>
		private string DeliverServices(User user, bool newSession)
		{
			if (!newSession && Services(_unused, user).Count > 0)
				return "[]";
			var delivered = Services(_undelivered, user).ToList();
			_undelivered.Remove(user.Id);
			if (delivered.Count > 0)
				user.Context.addServices((haxe.root.Array) haxe.Json.parse(new JsonArray(delivered.Select(s => s.DeepClone()).ToArray()).ToJsonString()));
			Services(_unused, user).AddRange(delivered);
			return new JsonArray((newSession ? Services(_unused, user) : delivered).Select(s => s.DeepClone()).ToArray()).ToJsonString();
		}

		/// <summary>The client's useServices command used every service delivered.</summary>
		private void ServicesUsed(User user)
		{
			_unused.Remove(user.Id);
		}

		private static List<JsonObject> Services(Dictionary<string, List<JsonObject>> services, User user)
		{
			if (!services.TryGetValue(user.Id, out var list))
				services[user.Id] = list = new List<JsonObject>();
			return list;
		}

		private Dictionary<string, string> PersonalMessages(string userId)
		{
			if (!_personalMessages.TryGetValue(userId, out var messages))
				_personalMessages[userId] = messages = new Dictionary<string, string>();
			return messages;
		}

		/// <summary>The personal messages the server keeps for a user (the last registered one by default), as JSON.</summary>
		public string PersonalMessagesJson(string userId = null)
		{
			lock (_lock)
				return System.Text.Json.JsonSerializer.Serialize(PersonalMessages(userId ?? _users.Count.ToString()));
		}
	}
}
