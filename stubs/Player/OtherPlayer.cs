// Stand-in for another player's device, without its screens: it registers with the game server, opens a
// session and sends server commands over the server's own routes (register, init, execute, batch), as
// the client does. It keeps its player's state with the shared logic (evtedor.Context over the
// server's definitions): the changes an answer brings are applied to it, and the services it brings are
// used through the shared logic's `useServices` command, sent in a batch with its hash, as the client does.
// Its client runs the version of the client's build (Resources Config/config), which it sends as the client does.
// It can attack the base the server's opponent search finds, as a player does from the global map (Attack).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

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

		/// <summary>Attacks the base the server's opponent search finds for the zone zone5 (the cell 0x1), as a player does
		/// from the global map: ten riflemen hired at once for premium currency, the cell explored (on the first attack), its enemy changed
		/// once its period is over (the server's findZoneOpponents), that base locked and switched to, the reward at stake set, the squad landed
		/// at the point (x, y) and the battle played to its end with the shared logic's battle simulation, then home.
		/// The answer to the battle's end, as JSON; the simulation's refusal of the landing as an error.</summary>
		public string Attack(double x, double y)
		{
			if (_context.storage._get(new haxe.root.Array(new object[] { "self", "currentBattle" })) != null)
				Batch("sessionStart", "[0]");
			Batch("recruitUnitsToAllSquads", "[false,true]");
			if (_context.storage._get(new haxe.root.Array(new object[] { "self", "globalMap", "openCells", "zone5" })) == null)
				Batch("openGlobalMapCell", "[\"zone5\",false]");
			Thread.Sleep(TimeSpan.FromMilliseconds(haxe.lang.Runtime.toDouble(_context.defs._get(new haxe.root.Array(new object[] { "commonVariables", "changeEnemyPeriod" }))) + 100));
			Batch("changeEnemy", "[\"zone5\"]");
			var mapId = haxe.lang.Runtime.toString(_context.storage._get(new haxe.root.Array(new object[] { "self", "globalMap", "openCells", "zone5", "playerMapId" })));
			if (mapId == null)
				return "{\"error\":\"the server found no opponent\"}";
			Execute("lockMap", "[\"" + mapId + "\"]");
			_context.switchToOther(haxe.Json.parse(Post("switch", "mapId", mapId, "isNpc", "false")["state"].ToJsonString()));
			Batch("setCellBattleReward", "[\"zone5\"]");
			Batch("updateCellLevel", "[\"zone5\"]");
			Batch("startCellBattle", "[\"zone5\",false]");
			var squadId = haxe.lang.Runtime.toString(haxe.root.Reflect.fields(_context.storage._get(new haxe.root.Array(new object[] { "self", "squads" }))).__get(0));
			var battle = _context.storage._get(new haxe.root.Array(new object[] { "self", "currentBattle" }));
			var played = evtedor.battle.State.instance;
			int duration;
			try
			{
				var defs = (evtedor.battle.Defs) haxe.Unserializer.run(haxe.lang.Runtime.toString(haxe.root.Reflect.field(battle, "defs")));
				defs.init();
				var state = evtedor.battle.State.init(defs, (evtedor.battle.InitState) haxe.Unserializer.run(haxe.lang.Runtime.toString(haxe.root.Reflect.field(battle, "state"))), null);
				state.execute("deploy", x, y, int.Parse(squadId));
				Batch("recordBattleAction", JsonSerializer.Serialize(new object[] { "deploy", x, y, int.Parse(squadId), state.time }));
				while (state.getResult() == null)
					state.update(state.time + 100);
				duration = state.time;
				state.done();
			}
			catch (haxe.lang.HaxeException refusal)
			{
				// The simulation refuses the landing (a point outside the landing strip, say): the device leaves the battle unplayed,
				// as a player who closes the app in it, and goes home; its next attack starts its next session, which ends it.
				_context.switchToSelf(haxe.Json.parse(Post("switch", "mapId", "-1", "isNpc", "false")["state"].ToJsonString()));
				return JsonSerializer.Serialize(new { error = refusal.Message });
			}
			finally
			{
				evtedor.battle.State.instance = played;
			}
			var end = Batch("battleEnd", "[" + duration + "]");
			_context.switchToSelf(haxe.Json.parse(Post("switch", "mapId", "-1", "isNpc", "false")["state"].ToJsonString()));
			return end;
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
				Batch("useServices", "[]");
			}
		}

		/// <summary>Runs the command on the device's state and sends it in a batch with its hash, as the client does;
		/// applies the answer; the answer, as JSON.</summary>
		private string Batch(string name, string argsJson)
		{
			var id = LastCommandId + 1;
			var time = Now;
			var result = _context.execute(id, time, name, (haxe.root.Array) haxe.Json.parse(argsJson));
			var batch = new[] { new Dictionary<string, object> { { "id", id }, { "time", time }, { "name", name }, { "args", argsJson },
				{ "hash", Convert.ToInt32(haxe.root.Reflect.field(result, "hash")) } } };
			var answer = Post("batch", "batch", JsonSerializer.Serialize(batch));
			if (answer["error"] != null)
				throw new InvalidOperationException("batch of player " + UserId + ": " + answer.ToJsonString());
			Apply(answer);
			return answer.ToJsonString();
		}

		private int LastCommandId
		{
			get { return haxe.lang.Runtime.toInt(_context.storage._get(new haxe.root.Array(new object[] { "self", "options", "lastCommandId" }))); }
		}

		/// <summary>The version of the client's build (its Resources' Config/config).</summary>
		private static string ClientVersion
		{
			get { return JsonNode.Parse(UnityEngine.Resources.Load<UnityEngine.TextAsset>("Config/config").text)["version"].GetValue<string>(); }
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
				new KeyValuePair<string, string>("sessionId", SessionId ?? ""),
				new KeyValuePair<string, string>("version", ClientVersion)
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
