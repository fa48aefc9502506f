using System.Collections.Generic;
using evtedor;
using evtedor.core;
using haxe.lang;
using Xunit;
using Array = haxe.root.Array;
using Runtime = haxe.lang.Runtime;

namespace Evtedor.Tests
{
	/// <summary>
	/// The map item upgrade of the shared logic (the startMapItemUpgrade command's rules in
	/// MapStorage.setUpgradeState), on a small base made here: a barracks at level 0 whose level
	/// costs 100 gold and 60 s to leave.
	/// </summary>
	public class CommandTests
	{
		/// <summary>Records the arguments of each call of a handler the storage is given.</summary>
		private class Recorder : Function
		{
			public readonly List<object[]> Calls = new List<object[]>();
			private readonly string _error;

			public Recorder(string error = null) : base(-1, 0)
			{
				_error = error;
			}

			public override object __hx_invokeDynamic(object[] dynargs)
			{
				Calls.Add(dynargs);
				if (_error != null)
				{
					throw HaxeException.wrap(_error);
				}
				return null;
			}
		}

		internal class Logger : evtedor.core.Logger
		{
			public void trace(string msg)
			{
			}
		}

		private const string Defs = "{\"mapItems\":{\"barracks\":{\"levels\":["
			+ "{\"upgrade\":{\"cost\":{\"gold\":100},\"duration\":60000,\"restriction\":RESTRICTION},\"states\":{\"upgrade\":{}}},"
			+ "{\"states\":{}}]}}}";

		private readonly Recorder _spend = new Recorder();
		private readonly Recorder _collect = new Recorder();
		private GenericDataStorage _storage;
		private TestMapStorage _map;

		/// <summary>The base: one barracks (item 1) in the given state and level, and a builder count.</summary>
		private void MakeBase(string stateId, int level, int builders, string restriction = "null", string otherStateId = null)
		{
			string other = otherStateId == null ? "" : ",\"2\":{\"itemId\":2,\"defId\":\"barracks\",\"level\":0,\"state\":{\"stateId\":\"" + otherStateId + "\",\"startTime\":0,\"endTime\":5000}}";
			_storage = new GenericDataStorage(new TransactionManager());
			_storage.setData(haxe.Json.parse("{\"map\":{\"id\":\"m1\",\"owner\":\"u1\",\"builders\":" + builders + ",\"items\":{"
				+ "\"1\":{\"itemId\":1,\"defId\":\"barracks\",\"level\":" + level + ",\"coords\":{\"x\":2,\"y\":3},\"state\":{\"stateId\":\"" + stateId + "\",\"startTime\":0,\"endTime\":0}}"
				+ other + "}}}"));
			DefStorage defs = new DefStorage();
			defs.setData(haxe.Json.parse(Defs.Replace("RESTRICTION", restriction)));
			_map = new TestMapStorage(_storage, defs);
		}

		private object State(int itemId)
		{
			return Runtime.getField(Reflect(Reflect(_storage.data, "map"), "items", itemId.ToString()), "state", 67859985, true);
		}

		private static object Reflect(object o, params string[] path)
		{
			foreach (string key in path)
			{
				o = haxe.root.Reflect.field(o, key);
			}
			return o;
		}

		private void Upgrade(Function restrictions, bool instantly = false)
		{
			_map.setUpgradeState(1000, 1, instantly, false, _spend, _collect, restrictions ?? new Recorder());
		}

		[Fact]
		public void StartUpgradeCollectsPaysAndPutsTheItemInUpgradeUntilItsDurationEnds()
		{
			MakeBase("idle", 0, 1);

			Upgrade(null);

			object state = State(1);
			Assert.Equal("upgrade", Runtime.toString(Runtime.getField(state, "stateId", 912399436, true)));
			Assert.Equal(1000.0, Runtime.getField_f(state, "startTime", 99632527, true));
			Assert.Equal(61000.0, Runtime.getField_f(state, "endTime", 790726024, true));
			Assert.Equal(0, Runtime.toInt(Reflect(_storage.data, "map", "items", "1", "level")));
			// Production is collected for the item at the command's time before anything is paid.
			object[] collect = Assert.Single(_collect.Calls);
			Assert.Equal(1000.0, Runtime.toDouble(collect[0]));
			Assert.Equal(1, Runtime.toInt(collect[1]));
			// The cost of the current level is paid for reaching level 1, as a timed building upgrade.
			object[] spend = Assert.Single(_spend.Calls);
			Assert.Equal("barracks", spend[0]);
			Assert.Equal(100, Runtime.toInt(Runtime.getField(spend[1], "gold", 1147769504, true)));
			ResourceChangeReason_MapItemUpgradeStart reason = Assert.IsType<ResourceChangeReason_MapItemUpgradeStart>(spend[2]);
			Assert.Equal("MapItemUpgradeStart", reason.getTag());
			Assert.Equal(60000.0, Runtime.toDouble(spend[3]));
			Assert.Equal(false, spend[4]);
			Assert.Equal("building", spend[6]);
			Assert.Equal(1, Runtime.toInt(spend[7]));
		}

		[Fact]
		public void NoFreeBuilderRefusesTheUpgradeBeforeCollectingOrPaying()
		{
			MakeBase("idle", 0, 1, otherStateId: "building");

			HaxeException e = Assert.Throws<HaxeException>(() => Upgrade(null));

			Assert.Equal("buy more builders", e.Message);
			Assert.Empty(_collect.Calls);
			Assert.Empty(_spend.Calls);
			Assert.Equal("idle", Runtime.toString(Runtime.getField(State(1), "stateId", 912399436, true)));
		}

		[Fact]
		public void AnInstantUpgradeNeedsNoFreeBuilderAndPaysAsInstant()
		{
			MakeBase("idle", 0, 0);

			Upgrade(null, instantly: true);

			object[] spend = Assert.Single(_spend.Calls);
			Assert.IsType<ResourceChangeReason_MapItemUpgradeInstant>(spend[2]);
			Assert.Equal(true, spend[4]);
		}

		[Fact]
		public void TheTopLevelAndARunningUpgradeCannotBeUpgraded()
		{
			MakeBase("idle", 1, 1);
			Assert.Equal("not upgradable", Assert.Throws<HaxeException>(() => Upgrade(null)).Message);

			MakeBase("upgrade", 0, 1);
			Assert.Equal("in upgrade state", Assert.Throws<HaxeException>(() => Upgrade(null)).Message);
			Assert.Empty(_spend.Calls);
		}

		[Fact]
		public void AnUnmetRestrictionStopsTheUpgradeBeforeAnythingIsPaid()
		{
			MakeBase("idle", 0, 1, "{\"playerLevel\":5}");
			Recorder restrictions = new Recorder("player level too low");

			Assert.Equal("player level too low", Assert.Throws<HaxeException>(() => Upgrade(restrictions)).Message);

			Assert.Equal(5, Runtime.toInt(Runtime.getField(Assert.Single(restrictions.Calls)[0], "playerLevel", 2034350691, true)));
			Assert.Empty(_spend.Calls);
		}

		/// <summary>
		/// The same upgrade run as the client's NativeSharedLogic runs a command: a Context made with
		/// a logger, init with the world state and definitions parsed from JSON, then execute with
		/// the next command id; the client reads hash, changesDescription, changes and result.
		/// </summary>
		[Fact]
		public void StartMapItemUpgradeRunsThroughTheContextAsTheClientExecutesIt()
		{
			Context context = new Context(new Logger());
			context.init(haxe.Json.parse("{\"self\":{\"userId\":\"u1\",\"primaryMap\":\"m1\",\"options\":{\"lastCommandId\":4,\"lastCommandTime\":500},"
				+ "\"player\":{\"resources\":{\"gold\":250}},\"heroes\":{}},"
				+ "\"map\":{\"id\":\"m1\",\"owner\":\"u1\",\"builders\":1,\"items\":{\"1\":{\"itemId\":1,\"defId\":\"barracks\",\"level\":0,"
				+ "\"coords\":{\"x\":2,\"y\":3},\"state\":{\"stateId\":\"idle\",\"startTime\":0,\"endTime\":0}}}}}"),
				haxe.Json.parse("{\"playerLevelsTable\":[{\"exp\":0}]," + Defs.Substring(1).Replace("RESTRICTION", "null")), new Array());

			object result = context.execute(5, 1000, "startMapItemUpgrade", new Array(new object[]{1, false, false}));

			object state = Reflect(context.storage.data, "map", "items", "1", "state");
			Assert.Equal("upgrade", Runtime.toString(Reflect(state, "stateId")));
			Assert.Equal(61000.0, Runtime.toDouble(Reflect(state, "endTime")));
			Assert.Equal(150, Runtime.toInt(Reflect(context.storage.data, "self", "player", "resources", "gold")));
			Assert.Equal(5, context.getLastCommandId());
			string description = Runtime.toString(haxe.root.Reflect.field(result, "changesDescription"));
			Assert.Equal(evtedor.Utils.hash(description), Runtime.toInt(haxe.root.Reflect.field(result, "hash")));
			Assert.Contains("gold", description);
			// The client dispatches each Set change by its path into its data view.
			Array changes = (Array)haxe.root.Reflect.field(result, "changes");
			Change_Set gold = null;
			for (int i = 0; i < changes.length; i++)
			{
				if (changes[i] is Change_Set set && set.path.join(".") == "self.player.resources.gold")
				{
					gold = set;
				}
			}
			Assert.Equal(150, Runtime.toInt(Assert.IsType<Change_Set>(gold).newValue));
			Assert.Null(haxe.root.Reflect.field(result, "result"));
		}
	}
}
