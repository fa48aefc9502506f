// Stand-in for the game server: plain, state in memory, one player a registered device. It answers, over HTTP on
// 127.0.0.1, the routes its status answer gives the client (status, register, links, init, batch,
// server commands), the terms version and the CDN files (manifest, definitions, locale, blank
// bundles). Its data is read from data/ (copied beside the program as GameServerData/). The
// commands the client sends in its batches are run on the server's own copy of the state with the
// shared logic (evtedor.Context), as the client runs them, so the state it keeps follows the client's.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Web;

namespace GameServer
{
	public partial class GameServer : IDisposable
	{
		private readonly object _lock = new object();
		private readonly string _dataDir;
		private readonly HttpListener _listener = new HttpListener();
		/// <summary>The users by id, in the order they registered; each device registers its own.</summary>
		private readonly Dictionary<string, User> _users = new Dictionary<string, User>();
		/// <summary>The owner of each link: (link code, id on that platform) to user id.</summary>
		private readonly Dictionary<(string, string), string> _links = new Dictionary<(string, string), string>();
		private readonly Random _random = new Random();

		/// <summary>A player: its auth key, its links, its current session and its state (after its first init).</summary>
		private class User
		{
			public string Id;
			public string AuthKey;
			public string SessionId;
			public evtedor.Context Context;
			public readonly Dictionary<string, string> Links = new Dictionary<string, string>();
		}

		public GameServer(string dataDir = null)
		{
			_dataDir = dataDir ?? Path.Combine(AppContext.BaseDirectory, "GameServerData");
		}

		/// <summary>The address the client's config points at, ending in "/".</summary>
		public string BaseUrl { get; private set; }

		/// <summary>Listens on 127.0.0.1 at the port (0: any free port).</summary>
		public GameServer Start(int port = 0)
		{
			if (port == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint) probe.LocalEndpoint).Port;
				probe.Stop();
			}
			BaseUrl = "http://127.0.0.1:" + port + "/";
			_listener.Prefixes.Add(BaseUrl);
			_listener.Start();
			_listener.BeginGetContext(OnRequest, null);
			StartChat();
			return this;
		}

		public void Dispose()
		{
			_listener.Close();
			StopChat();
		}

		private void OnRequest(IAsyncResult ar)
		{
			HttpListenerContext http;
			try
			{
				http = _listener.EndGetContext(ar);
				_listener.BeginGetContext(OnRequest, null);
			}
			catch (Exception)
			{
				return; // closed
			}
			var path = http.Request.Url.AbsolutePath.Trim('/');
			string body;
			using (var reader = new StreamReader(http.Request.InputStream, Encoding.UTF8))
				body = reader.ReadToEnd();
			var fields = HttpUtility.ParseQueryString(http.Request.Url.Query);
			fields.Add(HttpUtility.ParseQueryString(body));
			if (http.Request.ContentType != null && http.Request.ContentType.StartsWith("application/json"))
				fields["json"] = body;
			int status = 200;
			string answer;
			try
			{
				lock (_lock)
					answer = Answer(path, fields, body);
				if (answer == null)
				{
					status = 404;
					answer = "";
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("[GameServer] " + path + ": " + e);
				answer = Error("CommonError", e.Message);
			}
			var bytes = Encoding.UTF8.GetBytes(answer);
			http.Response.StatusCode = status;
			http.Response.ContentType = "application/json";
			http.Response.ContentLength64 = bytes.Length;
			http.Response.OutputStream.Write(bytes, 0, bytes.Length);
			http.Response.Close();
		}

		/// <summary>The answer to a route, null for none.</summary>
		private string Answer(string path, NameValueCollection f, string body)
		{
			if (path.StartsWith("cdn/"))
			{
				switch (path.Substring(4).TrimStart('/')) // a relative CDN path (an inbox message's) comes after the CDN address and a "/"
				{
					case "manifest.json":
						return "[]"; // no bundles: every bundle is a blank file below
					case "defs.1.json":
						return Data("defs.json");
					case "locale.json":
						// The English strings only: a client in another language keeps the strings its build ships.
						return string.IsNullOrEmpty(f["lang"]) || f["lang"] == "en" ? Data("locale.json") : null;
					case "npcchain_bandits_locale.json":
						return Data("npcchain_bandits_locale.json"); // the NPC chain's inbox message's strings (its localeUrl)
				}
				return _inboxLocales.TryGetValue(path.Substring(4).TrimStart('/'), out var inboxLocale) ? inboxLocale : "";
			}
			if (path.StartsWith("schema_api/1/clans/"))
				return ClanSchema(path.Substring("schema_api/1/clans/".Length), f["json"]);
			switch (path)
			{
				case "status":
					return Data("status.json");
				case "nrc_terms_id.txt":
					return Data("terms.json"); // the version of the terms of use and privacy policy
				case "register":
					if (string.IsNullOrEmpty(f["key"]))
						return Error("CommonError", "no key");
					var user = new User { Id = (_users.Count + 1).ToString(), AuthKey = Guid.NewGuid().ToString("N") };
					_users[user.Id] = user;
					Link(user, "ODIN", f["key"]);
					return Json(new Dictionary<string, object> { { "userId", user.Id }, { "authKey", user.AuthKey } });
				case "zdTicketFields":
					return Data("zdesk.json");
				case "zdesk/requests":
					return SupportTicket(f);
				case "checkLink":
					return _links.TryGetValue((f["linkCode"] ?? "", f["linkId"] ?? ""), out var ownerId)
						? Json(new Dictionary<string, object> { { "userId", ownerId }, { "authKey", _users[ownerId].AuthKey }, { "links", _users[ownerId].Links } })
						: "{}";
				case "playerInfo":
					return PlayerInfo(f);
				case "linkUsers":
				case "link_users":
					return LinkUsers(f);
				case "stat":
					return Stat(body);
				case "errorLog":
					return ErrorLogFrom(f, body);
				case "admin/support/devtools":
					return DevTools(f["json"]);
				case "support/inbox":
					return SendInboxMessage(f);
				case "support/message":
					return SendPersonalMessage(f);
				case "deleteUserMessage":
					return DeleteUserMessage(f);
				case "ClansList":
				case "ClansTop":
				case "ClanInfo":
				case "ClanLogs":
					return ClanRoute(path, f);
				case "GetHhStatus":
				case "GetClansHhPoints":
					return HeadhuntingRoute(path, f);
				case "npcChainsTop":
					return NpcChainTopRoute(f);
				case "rating":
					return RatingRoute(f);
				case "getReplay":
					return Replay(f);
				case "checkVersion":
					return CheckVersion(f);
			}
			if (!_users.TryGetValue(f["userId"] ?? "", out var player) || f["authKey"] != player.AuthKey)
				return Error("OdinUserNotFound", "unknown user " + f["userId"]);
			switch (path)
			{
				case "createLink":
				case "create_link":
					if (string.IsNullOrEmpty(f["linkKey"]))
						return Error("CommonError", "no link key: the sign-in on " + f["linkCode"] + " is not proved");
					Link(player, f["linkCode"], f["linkId"]);
					return "{}";
				case "init":
					_clientVersions[player.Id] = f["version"];
					return ClanOnInit(player, Init(player));
				case "privateInfo":
					return PrivateInfo(player);
			}
			if (f["sessionId"] != player.SessionId)
				return Error("OdinInvalidSession", "session " + f["sessionId"] + " is not the current one");
			switch (path)
			{
				case "batch":
					return ClanNews(player, WithVideoReward(player, Batch(player, f["batch"])));
				case "switch":
					return Switch(player, f["mapId"], f["isNpc"]);
				case "execute":
					// But for the lottery (Lottery.cs), opening a chest (Rewards.cs), the clans (Clans.cs), their wars (ClanWar.cs) and headhunting (ClanHeadhunting.cs), receipts and offers (Shop.cs), a battle's map lock (Battle.cs) and crafting and selling consumables (Heroes.cs), a server command changes nothing.
					return LotteryCommand(player, f) ?? RewardsCommand(player, f) ?? ClanCommand(player, f) ?? ClanWarCommand(player, f) ?? ClanHeadhuntingCommand(player, f) ?? ShopCommand(player, f) ?? BattleCommand(player, f) ?? HeroesCommand(player, f) ?? "{}";
			}
			return null;
		}

		private void Link(User user, string linkCode, string linkId)
		{
			_links[(linkCode, linkId)] = user.Id;
			user.Links[linkCode] = linkId;
		}

		/// <summary>Opens a session; the first one loads a new player's state from data/state.json.</summary>
		private string Init(User user)
		{
			if (user.Context == null)
			{
				user.Context = new evtedor.Context(new TraceLogger());
				var defs = user.Context.getPatchedDefs(haxe.Json.parse(Data("defs.json")), new string[0]);
				var state = haxe.Json.parse(Data("state.json"));
				var self = haxe.root.Reflect.field(state, "self");
				haxe.root.Reflect.setField(self, "userId", user.Id);
				haxe.root.Reflect.setField(self, "registerDate", (double) DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
				// Its own seed of the shared logic's draws (evtedor.core.Random, mod 233280), so new players do not all draw alike.
				haxe.root.Reflect.setField(self, "randomSeed", (double) _random.Next(233280));
				haxe.root.Reflect.setField(haxe.root.Reflect.field(state, "map"), "owner", user.Id);
				// Each player's base is a map of its own (its id the user's), which other players attack by its id, and tops and cards tell them apart by.
				haxe.root.Reflect.setField(haxe.root.Reflect.field(state, "map"), "id", "home" + user.Id);
				haxe.root.Reflect.setField(self, "primaryMap", "home" + user.Id);
				user.Context.init(state, defs, new haxe.root.Array<object>(new object[0]));
			}
			user.SessionId = _random.Next(1, int.MaxValue).ToString();
			return "{\"state\":" + haxe.Json.stringify(user.Context.storage.data) + ",\"sessionId\":\"" + user.SessionId
				+ "\",\"time\":" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ",\"services\":" + DeliverServices(user, true)
				+ ",\"messages\":" + PersonalMessagesJson(user.Id) + "}";
		}

		/// <summary>Runs the client's commands in order; the client's hash of each one's changes must match the server's.</summary>
		private string Batch(User user, string batch)
		{
			var items = JsonSerializer.Deserialize<BatchItem[]>(batch ?? "[]", new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
			var work = new List<evtedor.core.Change>();
			foreach (var item in items)
			{
				object result;
				var fought = item.Name == "battleEnd" ? BattleOnOthersBase(user) : null;
				// A battle's end changes the clans it was fought for (ClanWar.cs).
				var battle = item.Name == "battleEnd" ? Self(user, "currentBattle") : null;
				try
				{
					result = user.Context.execute(item.Id, item.Time, item.Name, (haxe.root.Array) haxe.Json.parse(item.Args));
				}
				catch (Exception e)
				{
					return Error("BatchError", "command " + item.Id + " " + item.Name + ": " + e.Message);
				}
				var hash = Convert.ToInt32(haxe.root.Reflect.field(result, "hash"));
				if (hash != item.Hash)
					return Error("BatchError", "command " + item.Id + " " + item.Name + " changed the state otherwise on the server: "
						+ haxe.root.Reflect.field(result, "changesDescription"));
				if (item.Name == "useServices")
					ServicesUsed(user);
				if (fought != null)
					BattleEnded(user, fought, item.Time);
				if (battle != null)
					ClanBattleEnded(user, battle, haxe.root.Reflect.field(result, "result"));
				if (battle != null)
					HeadhuntingBattleEnded(user, battle, haxe.root.Reflect.field(result, "result"), item.Time);
				work.AddRange(ServerWork(result));
			}
			return AfterBatch(user, work);
		}

		/// <summary>The state the server keeps for a user (the last registered one by default), as JSON.</summary>
		public string StateJson(string userId = null)
		{
			lock (_lock)
				return haxe.Json.stringify(_users[userId ?? _users.Count.ToString()].Context.storage.data);
		}

		private string Data(string name)
		{
			return File.ReadAllText(Path.Combine(_dataDir, name));
		}

		private static string Error(string error, string message)
		{
			return Json(new Dictionary<string, object> { { "error", error }, { "message", message } });
		}

		private static string Json(object value)
		{
			return JsonSerializer.Serialize(value);
		}

		private class BatchItem
		{
			public int Id { get; set; }
			public long Time { get; set; }
			public string Name { get; set; }
			public string Args { get; set; }
			public int Hash { get; set; }
		}

		private class TraceLogger : evtedor.core.Logger
		{
			public void trace(string msg)
			{
				Console.Error.WriteLine("[GameServer] " + msg);
			}
		}
	}
}
