// Stand-in for the chat server: a TCP server on 127.0.0.1 speaking the protocol of the client's
// ChatConnection and ChatRoom (JSON packets, each followed by #"#). It asks a new connection to
// authenticate ("auth"), takes the answer ("reply": user id, session id, name, country, clan) when
// the session is the user's current game session ("authComplete"), subscribes it to its country's
// channel and to its clan's channel when its state names that clan (each subscription answered with
// the channel's last messages, "message" with "history"), sends each posted message ("post") to
// every connection subscribed to the channel, and answers "ping" with "pong". What goes wrong is
// answered with "error" and a code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	public partial class GameServer
	{
		private const string ChatSeparator = "#\"#";
		private TcpListener _chatListener;
		private readonly List<ChatClient> _chatClients = new List<ChatClient>();
		/// <summary>The last messages of each channel, by channel ("Country/&lt;country&gt;", "Clan/&lt;clan id&gt;").</summary>
		private readonly Dictionary<string, List<JsonObject>> _chatHistory = new Dictionary<string, List<JsonObject>>();

		/// <summary>The chat part's host, for the client's config (chatHosts).</summary>
		public string ChatHost { get; private set; }

		/// <summary>The chat part's port, for the client's config (chatPort).</summary>
		public int ChatPort { get; private set; }

		/// <summary>One connection: the user it authenticated as, the identity it gave, its channels.</summary>
		private class ChatClient
		{
			public TcpClient Tcp;
			public User User;
			public string Name;
			public string Country;
			public string ClanId;
			public string MapId;
			public readonly Dictionary<string, string> Channels = new Dictionary<string, string>();
		}

		private void StartChat()
		{
			_chatListener = new TcpListener(IPAddress.Loopback, 0);
			_chatListener.Start();
			ChatHost = "127.0.0.1";
			ChatPort = ((IPEndPoint) _chatListener.LocalEndpoint).Port;
			new Thread(AcceptChatClients) { IsBackground = true, Name = "chat stand-in" }.Start();
		}

		private void StopChat()
		{
			_chatListener.Stop();
			lock (_lock)
				foreach (var client in _chatClients.ToList())
					client.Tcp.Close();
		}

		private void AcceptChatClients()
		{
			while (true)
			{
				ChatClient client;
				try
				{
					client = new ChatClient { Tcp = _chatListener.AcceptTcpClient() };
				}
				catch (Exception)
				{
					return; // stopped
				}
				lock (_lock)
				{
					_chatClients.Add(client);
					ChatSend(client, new JsonObject { ["type"] = "auth" });
				}
				new Thread(() => ReadChat(client)) { IsBackground = true, Name = "chat client" }.Start();
			}
		}

		/// <summary>Reads the packets of a connection until it closes.</summary>
		private void ReadChat(ChatClient client)
		{
			var buffer = new byte[1024];
			var received = new List<byte>();
			var separator = Encoding.UTF8.GetBytes(ChatSeparator);
			try
			{
				var stream = client.Tcp.GetStream();
				int count;
				while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					received.AddRange(buffer.Take(count));
					int end;
					while ((end = IndexOf(received, separator)) >= 0)
					{
						var packet = Encoding.UTF8.GetString(received.GetRange(0, end).ToArray());
						received.RemoveRange(0, end + separator.Length);
						lock (_lock)
							OnChatPacket(client, JsonNode.Parse(packet).AsObject());
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("[GameServer] chat: " + e.Message);
			}
			lock (_lock)
				_chatClients.Remove(client);
			client.Tcp.Close();
		}

		private static int IndexOf(List<byte> bytes, byte[] part)
		{
			for (int i = 0; i + part.Length <= bytes.Count; i++)
			{
				int j = 0;
				while (j < part.Length && bytes[i + j] == part[j])
					j++;
				if (j == part.Length)
					return i;
			}
			return -1;
		}

		private void OnChatPacket(ChatClient client, JsonObject packet)
		{
			var type = (string) packet["type"];
			if (type == "ping")
			{
				ChatSend(client, new JsonObject { ["type"] = "pong" });
				return;
			}
			if (type == "reply")
			{
				ChatAuth(client, packet);
				return;
			}
			if (client.User == null)
			{
				ChatError(client, "notAuthorized", "answer the auth request first");
				return;
			}
			var channel = (string) packet["channel"];
			switch (type)
			{
				case "subscribe":
					var room = ChatRoomOf(client, channel);
					if (room == null)
					{
						ChatError(client, "noChannel", "no " + channel + " channel for user " + client.User.Id);
						return;
					}
					client.Channels[channel] = room;
					ChatSend(client, new JsonObject
					{
						["type"] = "message", ["channel"] = channel,
						["history"] = new JsonArray(History(room).Select(m => m.DeepClone()).ToArray())
					});
					return;
				case "unsubscribe":
					client.Channels.Remove(channel);
					return;
				case "post":
					ChatPost(client, channel, (string) packet["message"]?["text"]);
					return;
			}
			ChatError(client, "unknownType", "no packets of type " + type);
		}

		/// <summary>The connection is the user's whose current game session it names.</summary>
		private void ChatAuth(ChatClient client, JsonObject reply)
		{
			if (!_users.TryGetValue((string) reply["userId"] ?? "", out var user) || user.SessionId == null
				|| user.SessionId != (string) reply["sessionId"])
			{
				ChatError(client, "notAuthorized", "no session " + reply["sessionId"] + " of user " + reply["userId"]);
				return;
			}
			client.User = user;
			client.Name = (string) reply["name"];
			client.Country = (string) reply["country"] ?? "";
			client.ClanId = (string) reply["clanId"];
			client.MapId = (string) reply["mapId"];
			ChatSend(client, new JsonObject { ["type"] = "authComplete" });
		}

		/// <summary>The channel's room for this connection: its country's, its clan's when its state names that clan.</summary>
		private string ChatRoomOf(ChatClient client, string channel)
		{
			if (channel == "Country")
				return "Country/" + client.Country;
			if (channel == "Clan" && !string.IsNullOrEmpty(client.ClanId)
				&& client.ClanId == haxe.root.Reflect.field(haxe.root.Reflect.field(client.User.Context.storage.data, "self"), "clanId") as string)
				return "Clan/" + client.ClanId;
			return null;
		}

		private void ChatPost(ChatClient client, string channel, string text)
		{
			if (channel == null || !client.Channels.TryGetValue(channel, out var room))
			{
				ChatError(client, "notSubscribed", "not in the " + channel + " channel");
				return;
			}
			text = text?.Trim();
			if (string.IsNullOrEmpty(text))
			{
				ChatError(client, "emptyMessage", "nothing to post");
				return;
			}
			var message = new JsonObject
			{
				["system"] = false, ["name"] = client.Name, ["time"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
				["text"] = text, ["userId"] = client.User.Id, ["clanId"] = client.ClanId, ["mapId"] = client.MapId
			};
			var history = History(room);
			history.Add(message);
			var max = MaxChatMessages();
			if (history.Count > max)
				history.RemoveRange(0, history.Count - max);
			foreach (var member in _chatClients.Where(c => c.Channels.TryGetValue(channel, out var r) && r == room))
				ChatSend(member, new JsonObject { ["type"] = "message", ["channel"] = channel, ["message"] = message.DeepClone() });
		}

		private List<JsonObject> History(string room)
		{
			if (!_chatHistory.TryGetValue(room, out var history))
				_chatHistory[room] = history = new List<JsonObject>();
			return history;
		}

		/// <summary>How many messages a channel keeps: the definitions' maxChatMessagesCount.</summary>
		private int MaxChatMessages()
		{
			return (int) JsonNode.Parse(Data("defs.json"))["commonVariables"]["maxChatMessagesCount"];
		}

		private void ChatError(ChatClient client, string code, string message)
		{
			ChatSend(client, new JsonObject { ["type"] = "error", ["errorCode"] = code, ["errorMessage"] = message });
		}

		private static void ChatSend(ChatClient client, JsonObject packet)
		{
			var bytes = Encoding.UTF8.GetBytes(packet.ToJsonString() + ChatSeparator);
			try
			{
				client.Tcp.GetStream().Write(bytes, 0, bytes.Length);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("[GameServer] chat: " + e.Message);
			}
		}
	}
}
