// Stand-in for another player's device, without its screens: it registers with the game server, opens a
// session and sends server commands over the server's own routes (register, init, execute, batch), as
// the client does. It keeps its player's state with the shared logic (evtedor.Context over the
// server's definitions): the changes an answer brings are applied to it, and the services it brings are
// used through the shared logic's `useServices` command, sent in a batch with its hash, as the client does.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Player
{
	public class OtherPlayer
	{
		private static readonly HttpClient Http = new HttpClient();
		private readonly string _baseUrl;
		private readonly evtedor.Context _context = new evtedor.Context(new TraceLogger());

		public string UserId { get; }
		public string AuthKey { get; }
		public string SessionId { get; }

		/// <summary>A new player on a new device: registered and its first session opened.</summary>
		public OtherPlayer(string baseUrl)
		{
			_baseUrl = baseUrl;
			var registered = Post("register", "key", Guid.NewGuid().ToString("N"), "deviceId", Guid.NewGuid().ToString("N"));
			UserId = registered["userId"].GetValue<string>();
			AuthKey = registered["authKey"].GetValue<string>();
			var world = Post("init", "withState", "true");
			SessionId = world["sessionId"].GetValue<string>();
			var defs = _context.getPatchedDefs(haxe.Json.parse(Http.GetStringAsync(_baseUrl + "cdn/defs.1.json").Result), new string[0]);
			_context.init(haxe.Json.parse(world["state"].ToJsonString()), defs, (haxe.root.Array) haxe.Json.parse(world["services"].ToJsonString()));
		}

		/// <summary>Runs a server command (its arguments as a JSON array); the answer, as JSON.</summary>
		public string Execute(string name, string argsJson = "[]")
		{
			var answer = Post("execute", "commandId", (LastCommandId + 1).ToString(), "commandTime", Now.ToString(), "name", name, "args", argsJson);
			Apply(answer);
			return answer.ToJsonString();
		}

		/// <summary>The state the player's device holds, as JSON.</summary>
		public string StateJson()
		{
			return haxe.Json.stringify(_context.storage.data);
		}

		/// <summary>Applies an answer's changes to the state, then uses its services, as the client does.</summary>
		private void Apply(JsonObject answer)
		{
			if (answer["changes"] != null)
				_context.applyChanges((haxe.root.Array) haxe.Json.parse(answer["changes"].ToJsonString()));
			if (answer["services"] is JsonArray services && services.Count > 0)
			{
				_context.addServices((haxe.root.Array) haxe.Json.parse(services.ToJsonString()));
				var id = LastCommandId + 1;
				var time = Now;
				var result = _context.execute(id, time, "useServices", new haxe.root.Array(new object[0]));
				var batch = new[] { new Dictionary<string, object> { { "id", id }, { "time", time }, { "name", "useServices" }, { "args", "[]" },
					{ "hash", Convert.ToInt32(haxe.root.Reflect.field(result, "hash")) } } };
				var batchAnswer = Post("batch", "batch", JsonSerializer.Serialize(batch));
				if (batchAnswer["error"] != null)
					throw new InvalidOperationException("batch of player " + UserId + ": " + batchAnswer.ToJsonString());
				Apply(batchAnswer);
			}
		}

		private int LastCommandId
		{
			get { return haxe.lang.Runtime.toInt(_context.storage._get(new haxe.root.Array(new object[] { "self", "options", "lastCommandId" }))); }
		}

		private static long Now
		{
			get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
		}

		/// <summary>Posts the fields (names and values) with the player's id, key and session; the JSON answer.</summary>
		private JsonObject Post(string route, params string[] fields)
		{
			var form = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>("userId", UserId ?? ""),
				new KeyValuePair<string, string>("authKey", AuthKey ?? ""),
				new KeyValuePair<string, string>("sessionId", SessionId ?? "")
			};
			for (var i = 0; i < fields.Length; i += 2)
				form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
			var answer = Http.PostAsync(_baseUrl + route, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
			return JsonNode.Parse(answer).AsObject();
		}

		private class TraceLogger : evtedor.core.Logger
		{
			public void trace(string msg)
			{
				Elravan.Log.Tracer.Log("[other player] " + msg, Elravan.Log.TagType.EVTEDOR_LOGIC);
			}
		}
	}
}
