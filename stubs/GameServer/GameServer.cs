// Stand-in for the game server: plain, one player, state in memory. It answers, over HTTP on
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
	public class GameServer : IDisposable
	{
		private readonly object _lock = new object();
		private readonly string _dataDir;
		private readonly HttpListener _listener = new HttpListener();
		private readonly Dictionary<string, string> _links = new Dictionary<string, string>();
		private readonly Random _random = new Random();
		private evtedor.Context _context;
		private int _users;
		private string _userId;
		private string _authKey;
		private string _sessionId;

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
			return this;
		}

		public void Dispose()
		{
			_listener.Close();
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
			int status = 200;
			string answer;
			try
			{
				lock (_lock)
					answer = Answer(path, fields);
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
		private string Answer(string path, NameValueCollection f)
		{
			if (path.StartsWith("cdn/"))
			{
				switch (path.Substring(4))
				{
					case "manifest.json":
						return "[]"; // no bundles: every bundle is a blank file below
					case "defs.1.json":
						return Data("defs.json");
					case "locale.json":
						return Data("locale.json");
				}
				return "";
			}
			switch (path)
			{
				case "status":
					return Data("status.json");
				case "nrc_terms_id.txt":
					return Data("terms.json"); // the version of the terms of use and privacy policy
				case "register":
					if (string.IsNullOrEmpty(f["key"]))
						return Error("CommonError", "no key");
					_userId = (++_users).ToString();
					_authKey = Guid.NewGuid().ToString("N");
					_links["ODIN"] = f["key"];
					_context = null;
					return Json(new Dictionary<string, object> { { "userId", _userId }, { "authKey", _authKey } });
				case "checkLink":
					return _links.TryGetValue(f["linkCode"] ?? "", out var owner) && owner == f["linkId"]
						? Json(new Dictionary<string, object> { { "userId", _userId }, { "authKey", _authKey }, { "links", _links } })
						: "{}";
			}
			if (_userId == null || f["userId"] != _userId || f["authKey"] != _authKey)
				return Error("OdinUserNotFound", "unknown user " + f["userId"]);
			switch (path)
			{
				case "createLink":
					_links[f["linkCode"]] = f["linkId"];
					return "{}";
				case "init":
					return Init();
			}
			if (f["sessionId"] != _sessionId)
				return Error("OdinInvalidSession", "session " + f["sessionId"] + " is not the current one");
			switch (path)
			{
				case "batch":
					return Batch(f["batch"]);
				case "execute":
					// No clans or other players here: a server command changes nothing.
					return "{}";
			}
			return null;
		}

		/// <summary>Opens a session; the first one loads a new player's state from data/state.json.</summary>
		private string Init()
		{
			if (_context == null)
			{
				_context = new evtedor.Context(new TraceLogger());
				var defs = _context.getPatchedDefs(haxe.Json.parse(Data("defs.json")), new string[0]);
				var state = haxe.Json.parse(Data("state.json"));
				var self = haxe.root.Reflect.field(state, "self");
				haxe.root.Reflect.setField(self, "userId", _userId);
				haxe.root.Reflect.setField(self, "registerDate", (double) DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
				haxe.root.Reflect.setField(haxe.root.Reflect.field(state, "map"), "owner", _userId);
				_context.init(state, defs, new haxe.root.Array<object>(new object[0]));
			}
			_sessionId = _random.Next(1, int.MaxValue).ToString();
			return "{\"state\":" + haxe.Json.stringify(_context.storage.data) + ",\"sessionId\":\"" + _sessionId
				+ "\",\"time\":" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ",\"services\":[]}";
		}

		/// <summary>Runs the client's commands in order; the client's hash of each one's changes must match the server's.</summary>
		private string Batch(string batch)
		{
			var items = JsonSerializer.Deserialize<BatchItem[]>(batch ?? "[]", new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
			foreach (var item in items)
			{
				object result;
				try
				{
					result = _context.execute(item.Id, item.Time, item.Name, (haxe.root.Array) haxe.Json.parse(item.Args));
				}
				catch (Exception e)
				{
					return Error("BatchError", "command " + item.Id + " " + item.Name + ": " + e.Message);
				}
				var hash = Convert.ToInt32(haxe.root.Reflect.field(result, "hash"));
				if (hash != item.Hash)
					return Error("BatchError", "command " + item.Id + " " + item.Name + " changed the state otherwise on the server: "
						+ haxe.root.Reflect.field(result, "changesDescription"));
			}
			return "{}";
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
