/*
 * Collects what a finished battle returns: a rating, plus an optional health percentage,
 * headhunting points, consumable rewards, hero ability and hero part data, an npc chain reward,
 * and two name-to-count tables for reputation and resources. Each optional key is read only when
 * Reflect.hasField finds it, so absent parts read back as null rather than zero or empty. Nested
 * objects become their own small result classes, arrays become typed arrays, and plain objects
 * become dictionaries. There is no Dispatch, so the result is fixed once built.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.modules.battleModule {
	public class EndBattleResult {
		public EndBattleResult(object value) {
			{
				bool tmp = haxe.root.Reflect.hasField(value, "clanHeadhuntingPoints");
				if (tmp) {
					// Runtime.toInt converts the value, and the int? keeps an absent key distinct
					// from a score of 0.
					int? field = Runtime.toInt(Runtime.getField(value, "clanHeadhuntingPoints", 98152412, true));
					this._clanHeadhuntingPoints = field;
				}
			}

			{
				bool tmp1 = haxe.root.Reflect.hasField(value, "consumables");
				if (tmp1) {
					haxe.root.Array tmp2 = ((haxe.root.Array) (Runtime.getField(value, "consumables", 1021241968, true)) );
					int tmp3 = tmp2.length;
					gameData.ConsumableRewardData[] tmp4 = new gameData.ConsumableRewardData[tmp3];
					// Counting down from the length writes the slots in reverse, but each element
					// lands at its own index, so the order matches the source.
					while (((tmp3 )-- > 0)) {
						tmp4[tmp3] = new gameData.ConsumableRewardData(tmp2.__get(tmp3));
					}

					gameData.ConsumableRewardData[] field1 = tmp4;
					this._consumables = field1;
				}
			}

			{
				bool tmp5 = haxe.root.Reflect.hasField(value, "healthPct");
				if (tmp5) {
					// Stored as a double? with no scaling or clamping of the percentage here.
					double? field2 = Runtime.toDouble(Runtime.getField(value, "healthPct", 1117596645, true));
					this._healthPct = field2;
				}
			}

			{
				bool tmp6 = haxe.root.Reflect.hasField(value, "heroAbilities");
				if (tmp6) {
					// The nested object is handed whole to its own class, which reads the inner
					// keys itself.
					this._heroAbilities = new modules.battleModule.EndBattleResult_heroAbilities(Runtime.getField(value, "heroAbilities", 2106764590, true));
				}
			}

			{
				bool tmp7 = haxe.root.Reflect.hasField(value, "heroParts");
				if (tmp7) {
					this._heroParts = new modules.battleModule.EndBattleResult_heroParts(Runtime.getField(value, "heroParts", 2041093830, true));
				}
			}

			{
				bool tmp8 = haxe.root.Reflect.hasField(value, "npcChainReward");
				if (tmp8) {
					this._npcChainReward = new modules.battleModule.EndBattleResult_npcChainReward(Runtime.getField(value, "npcChainReward", 1900024559, true));
				}
			}

			// rating is the only key here read without a presence check; the cast truncates, so
			// 17.8 gives 17.
			this._rating = ((int) (Runtime.getField_f(value, "rating", 998913053, true)) );
			{
				bool tmp9 = haxe.root.Reflect.hasField(value, "reputation");
				if (tmp9) {
					// The object's field names become the dictionary keys, and each value goes
					// through Runtime.toInt; an object with gold 5 and wood 2 gives a two-entry
					// dictionary.
					object tmp10 = Runtime.getField(value, "reputation", 1779036217, true);
					System.Collections.Generic.Dictionary<string, int> tmp11 = new System.Collections.Generic.Dictionary<string, int>();
					int tmp12 = 0;
					haxe.root.Array tmp13 = haxe.root.Reflect.fields(tmp10);
					while ((tmp12 < tmp13.length)) {
						string fieldName = Runtime.toString(tmp13.__get(tmp12));
						tmp12++;
						// Dictionary.Add throws ArgumentException on a repeated key, so each field
						// name has to appear only once.
						tmp11.Add(fieldName, Runtime.toInt(haxe.root.Reflect.field(tmp10, fieldName)));
					}

					System.Collections.Generic.Dictionary<string, int> field3 = tmp11;
					this._reputation = field3;
				}
			}

			{
				bool tmp14 = haxe.root.Reflect.hasField(value, "resources");
				if (tmp14) {
					object tmp15 = Runtime.getField(value, "resources", 967890917, true);
					// Same conversion as for reputation, into a separate dictionary.
					System.Collections.Generic.Dictionary<string, int> tmp16 = new System.Collections.Generic.Dictionary<string, int>();
					int tmp17 = 0;
					haxe.root.Array tmp18 = haxe.root.Reflect.fields(tmp15);
					while ((tmp17 < tmp18.length)) {
						string fieldName1 = Runtime.toString(tmp18.__get(tmp17));
						tmp17++;
						tmp16.Add(fieldName1, Runtime.toInt(haxe.root.Reflect.field(tmp15, fieldName1)));
					}

					System.Collections.Generic.Dictionary<string, int> field4 = tmp16;
					this._resources = field4;
				}
			}

		}
		
		
		public System.Collections.Generic.Dictionary<string, int> resources{
			get {
				return this._get_resources();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string, int> reputation{
			get {
				return this._get_reputation();
			}
		}
		
		
		public int rating{
			get {
				return this._get_rating();
			}
		}
		
		
		public modules.battleModule.EndBattleResult_npcChainReward npcChainReward{
			get {
				return this._get_npcChainReward();
			}
		}
		
		
		public modules.battleModule.EndBattleResult_heroParts heroParts{
			get {
				return this._get_heroParts();
			}
		}
		
		
		public modules.battleModule.EndBattleResult_heroAbilities heroAbilities{
			get {
				return this._get_heroAbilities();
			}
		}
		
		
		public double? healthPct{
			get {
				return this._get_healthPct();
			}
		}
		
		
		public gameData.ConsumableRewardData[] consumables{
			get {
				return this._get_consumables();
			}
		}
		
		
		public int? clanHeadhuntingPoints{
			get {
				return this._get_clanHeadhuntingPoints();
			}
		}
		

		protected int? _clanHeadhuntingPoints;
		protected int? _get_clanHeadhuntingPoints() {
			return this._clanHeadhuntingPoints;
		}
		

		protected gameData.ConsumableRewardData[] _consumables;
		protected gameData.ConsumableRewardData[] _get_consumables() {
			return this._consumables;
		}
		

		protected double? _healthPct;
		protected double? _get_healthPct() {
			return this._healthPct;
		}
		

		protected modules.battleModule.EndBattleResult_heroAbilities _heroAbilities;
		protected modules.battleModule.EndBattleResult_heroAbilities _get_heroAbilities() {
			return this._heroAbilities;
		}
		

		protected modules.battleModule.EndBattleResult_heroParts _heroParts;
		protected modules.battleModule.EndBattleResult_heroParts _get_heroParts() {
			return this._heroParts;
		}
		

		protected modules.battleModule.EndBattleResult_npcChainReward _npcChainReward;
		protected modules.battleModule.EndBattleResult_npcChainReward _get_npcChainReward() {
			return this._npcChainReward;
		}
		

		protected int _rating;
		protected int _get_rating() {
			return this._rating;
		}
		

		protected System.Collections.Generic.Dictionary<string, int> _reputation;
		protected System.Collections.Generic.Dictionary<string, int> _get_reputation() {
			return this._reputation;
		}
		

		protected System.Collections.Generic.Dictionary<string, int> _resources;
		protected System.Collections.Generic.Dictionary<string, int> _get_resources() {
			return this._resources;
		}
		
	}
}
