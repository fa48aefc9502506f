/*
 * Exercises shared logic code that runs on the Haxe runtime layer, with no game session. It covers
 * a weighted random draw backed by the player's state, and a battle start state sent through the
 * ordered and plain serializers and back. It also covers the copying of parsed JSON into typed
 * arrays and the field name hashes the generated code switches on.
 */
using evtedor.battle;
using evtedor.core;
using evtedor.modules;
using haxe;
using haxe.ds;
using haxe.lang;
using haxe.root;
using Xunit;
using Array = haxe.root.Array;

namespace Evtedor.Tests
{
	/// <summary>The shared logic's jobs that rest on the Haxe runtime replacement.</summary>
	public class RuntimeJobTests
	{
		/// <summary>A mission is drawn as MissionsModule draws it: RandomModule keeps its seed in the
		/// player's state and the weights come from the definitions through the module's closure.</summary>
		[Fact]
		public void RandomModuleDrawsByWeightAndStoresItsSeed()
		{
			// The storage records its writes in this transaction, which is committed at the end so
			// the writes can be counted.
			TransactionManager transaction = new TransactionManager();
			DataStorage storage = new DataStorage(transaction);
			storage.setData(Json.parse("{\"self\":{\"randomSeed\":0}}"));
			RandomModule random = new RandomModule(storage);
			// Weights 2 and 3 sum to 5, so m1 takes targets 0 and 1 and m2 takes targets 2 to 4.
			object defs = Json.parse("{\"m1\":{\"weight\":2},\"m2\":{\"weight\":3}}");
			Array ids = new Array(new object[] { "m1", "m2" });

			// Seed 0 draws 49297/233280 (target 1 of 5) and then 165494/233280 (target 3 of 5).
			Assert.Equal("m1", random.weightedRandom(ids, new MissionsModule_selectRandomMission_91__Fun(defs)));
			Assert.Equal("m2", random.weightedRandom(ids, new MissionsModule_selectRandomMission_91__Fun(defs)));
			// The seed left in the state is the second draw's numerator; it is read back through
			// Reflect because the data is dynamic.
			Assert.Equal(165494.0, Runtime.toDouble(Reflect.field(Reflect.field(storage.data, "self"), "randomSeed")));
			// Two draws leave two recorded changes.
			Assert.Equal(2, transaction.commit().length);
		}

		/// <summary>A battle's start state as the server writes it and the client reads it back.</summary>
		private static InitState MakeInitState()
		{
			InitState state = new InitState();
			state.seed = 42;
			state.mapId = "map_1";
			state.energy = 7;
			state.killSquadsOnLose = true;
			state.actions = new StringMap();
			// Holds an id of "u1" and a level of 3, under the hashes that the test below reads
			// back, one through Reflect and one through getField_f.
			state.actions.set("artillery", new DynamicObject(new int[] { 23515 }, new object[] { "u1" }, new int[] { 1919096196 }, new double[] { 3 }));
			// A unit definition writes itself (hxSerialize), as the battle definitions do.
			UnitDef tank = new UnitDef();
			tank.type = "unit";
			tank.defId = "tank";
			tank.speed = 12;
			tank.abilityEffects = new Array();
			tank.levels = new IntMap();
			tank.levels.set(1, new DynamicObject(new int[] { 23515 }, new object[] { "t1" }, new int[0], new double[0]));
			// Mixes a string, nulls, a double, a Change value and a unit definition that writes
			// itself, so every kind of value the serializers handle goes through the round trip.
			state.objects = new Array<object>(new object[] { "hq", null, null, 2.5, Change.Set(new Array(new object[] { "self", "gold" }), 10, null), tank });
			state.heroes = new Array();
			// A plain array of an int and a string, with no type of its own.
			state.squads = new Array(1, "x");
			state.defenderPerks = new StringMap();
			state.attackerPerks = new StringMap();
			state.actionCastCount = new StringMap();
			state.actionCastCount.set("artillery", 2);
			return state;
		}

		[Fact]
		public void InitStateGoesThroughOrderedSerializerAndUnserializer()
		{
			string text = OrderedSerializer.run(MakeInitState());
			InitState back = (InitState) Unserializer.run(text);

			Assert.Equal(42, back.seed);
			Assert.Equal("map_1", back.mapId);
			Assert.True(back.killSquadsOnLose);
			Assert.Equal(3.0, Runtime.getField_f(back.actions.get("artillery"), "level", 1919096196, true));
			Assert.Equal("u1", Reflect.field(back.actions.get("artillery"), "id"));
			Assert.Equal(2, back.actionCastCount.get("artillery"));
			Array<object> objects = (Array<object>) back.objects;
			Assert.Equal(6, objects.length);
			Assert.Null(objects[2]);
			Assert.Equal("Set([self,gold],10,null)", Runtime.toString(objects[4]));
			UnitDef tank = (UnitDef) objects[5];
			Assert.Equal("tank", tank.defId);
			Assert.Equal(12, tank.speed);
			Assert.Equal("t1", Reflect.field(tank.levels.get(1), "id"));
			// Serialising the read-back state gives the same text, so the ordered output is stable
			// across a round trip.
			Assert.Equal(text, OrderedSerializer.run(back));
			// The plain Serializer (the client's replay) writes what the same Unserializer reads.
			Assert.Equal(text, OrderedSerializer.run(Unserializer.run(Serializer.run(MakeInitState()))));
		}

		[Fact]
		public void ParsedStateCopiesIntoTheArraysTheGeneratedCodeCasts()
		{
			// copyObjectDynamic rebuilds the parsed tree so its JSON arrays can be cast to
			// Array<object>, as the generated code does below.
			object copy = CopyObject.copyObjectDynamic(Json.parse("{\"self\":{\"name\":\"a\",\"claimedIds\":[1,2],\"gold\":1.5}}"));
			object self = Reflect.field(copy, "self");

			Array<object> claimed = (Array<object>) Runtime.getField(self, "claimedIds", 331323421, true);
			Assert.Equal(2, claimed[1]);
			Array<string> fields = Reflect.fields(self);
			Assert.Equal(3, fields.length);
			// Keys come back sorted by name, not in the input's order of name, claimedIds, gold.
			Assert.Equal("claimedIds,gold,name", _DynamicObject.DynamicObject_Impl_.orderedKeys(self).join(","));
			string json = Json.stringify(copy);
			Assert.Contains("\"claimedIds\":[1,2]", json);
			// Stringifying a reparse gives the same text, so the JSON output is stable.
			Assert.Equal(json, Json.stringify(Json.parse(json)));
		}

		/// <summary>
		/// Each row pairs a field name with the number FieldLookup.hash must return for it.
		/// </summary>
		[Theory]
		[InlineData("length", 520590566)]
		[InlineData("__get", 1915412854)]
		[InlineData("AddClanWarResouces", 1915600092)]
		[InlineData("Money", 529345056)]
		[InlineData("hxSerialize", 336134320)]
		[InlineData("hxUnserialize", 112843575)]
		[InlineData("id", 23515)]
		public void FieldHashMatchesTheGeneratedSwitches(string name, int hash)
		{
			Assert.Equal(hash, FieldLookup.hash(name));
		}
	}
}
