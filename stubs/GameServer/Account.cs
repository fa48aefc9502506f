// Stand-in for the game server's account, social and statistics routes (part of the game server
// stand-in): an account's own info (privateInfo), the public info of players (playerInfo), the game
// users behind social ids (linkUsers), all read from the users' states and the links the server
// keeps; and the client's internal statistics events (stat) and error logs (errorLog), which it keeps.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace GameServer
{
	public partial class GameServer
	{
		private readonly List<string> _stats = new List<string>();
		private readonly List<ErrorLog> _errorLogs = new List<ErrorLog>();

		/// <summary>An error log the client sent: its user (if it knew one) and the log text.</summary>
		public class ErrorLog
		{
			public string UserId;
			public string Text;
		}

		/// <summary>The internal statistics events received, each as its JSON text.</summary>
		public List<string> Stats
		{
			get { lock (_lock) return _stats.ToList(); }
		}

		public List<ErrorLog> ErrorLogs
		{
			get { lock (_lock) return _errorLogs.ToList(); }
		}

		/// <summary>The links the server keeps for a user (link code to the id on that platform).</summary>
		public Dictionary<string, string> LinksOf(string userId)
		{
			lock (_lock)
				return new Dictionary<string, string>(_users[userId].Links);
		}

		/// <summary>The account's own info: its public info and its premium currency.</summary>
		private string PrivateInfo(User user)
		{
			var info = Info(user);
			info["real"] = Convert.ToInt32(Self(user, "player", "resources", "real") ?? 0);
			return Json(info);
		}

		/// <summary>Public info of each known user of the list ("users": a JSON array of user ids).</summary>
		private string PlayerInfo(NameValueCollection f)
		{
			var ids = JsonSerializer.Deserialize<string[]>(f["users"] ?? "[]");
			return Json(ids.Where(id => _users.ContainsKey(id)).Distinct().ToDictionary(id => id, id => (object) Info(_users[id])));
		}

		/// <summary>For each platform code of "links" ({code: [social ids]}), the game user that owns each linked id;
		/// a code none of whose ids is linked is left out ({} for none, which the state tools' UserProvider reads).</summary>
		private string LinkUsers(NameValueCollection f)
		{
			var asked = JsonSerializer.Deserialize<Dictionary<string, string[]>>(f["links"] ?? "{}");
			var answer = new Dictionary<string, Dictionary<string, string>>();
			foreach (var code in asked.Where(code => code.Value.Any(id => _links.ContainsKey((code.Key, id)))))
				answer[code.Key] = code.Value.Where(id => _links.ContainsKey((code.Key, id))).Distinct()
					.ToDictionary(id => id, id => _links[(code.Key, id)]);
			return Json(answer);
		}

		private Dictionary<string, object> Info(User user)
		{
			var tournament = Self(user, "tournament");
			return new Dictionary<string, object>
			{
				{ "name", Self(user, "player", "name") },
				{ "xp", Convert.ToInt32(Self(user, "player", "exp") ?? 0) },
				{ "rating", Convert.ToInt32(Self(user, "player", "rating") ?? 0) },
				{ "mapId", Self(user, "primaryMap") },
				{ "league", Convert.ToInt32((tournament == null ? null : haxe.root.Reflect.field(tournament, "league")) ?? 0) },
				{ "links", user.Links },
			};
		}

		/// <summary>A value of the user's state under "self", null where the path or the state is not there.</summary>
		private static object Self(User user, params string[] path)
		{
			object value = user.Context == null ? null : haxe.root.Reflect.field(user.Context.storage.data, "self");
			foreach (var name in path)
				value = value == null ? null : haxe.root.Reflect.field(value, name);
			return value;
		}

		/// <summary>Keeps an internal statistics event (the JSON body).</summary>
		private string Stat(string body)
		{
			using (var json = JsonDocument.Parse(body))
				Console.Error.WriteLine("[GameServer] statistics event kept: " + json.RootElement.GetProperty("eventName"));
			_stats.Add(body);
			return "{}";
		}

		/// <summary>Keeps an error log: the body is the gzip of the log, in Base64.</summary>
		private string ErrorLogFrom(NameValueCollection f, string body)
		{
			using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(body)), CompressionMode.Decompress))
			using (var reader = new StreamReader(gzip, Encoding.UTF8))
				_errorLogs.Add(new ErrorLog { UserId = f["userId"], Text = reader.ReadToEnd() });
			Console.Error.WriteLine("[GameServer] error log kept (user " + f["userId"] + ", " + _errorLogs[_errorLogs.Count - 1].Text.Length + " characters)");
			return "{}";
		}
	}
}
