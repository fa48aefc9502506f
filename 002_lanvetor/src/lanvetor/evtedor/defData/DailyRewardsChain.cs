/*
 * Builds two lookup tables once, in the constructor, from a dynamic object's rewardTable and
 * rewards sub-objects, and exposes them through get-only properties. rewardTable maps integer keys
 * to strings. rewards maps field names to ChainEventRewardDef instances, one built from each
 * value.
 */
using System;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;
using haxe.root;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	public class DailyRewardsChain{
		public DailyRewardsChain(Object value) {
			{
				Object source = Runtime.getField(value, "rewardTable", 420624927, true);
				Dictionary<int, string> table = new Dictionary<int, string>();
				int index = 0;
				// Field names come back as strings, so each key is parsed to an int: for {"1":
				// "a", "2": "b"} the table becomes {1: "a", 2: "b"}. Dictionary.Add throws if two
				// names parse to the same int.
				haxe.root.Array keys = Reflect.fields(source);
				while (index < keys.length) {
					string key = Runtime.toString(keys.__get(index));
					++index;
					table.Add(Runtime.toInt(Std.parseInt(key)), Runtime.toString(Reflect.field(source, key)));
				}
				this._rewardTable = table;
			}
			{
				Object source = Runtime.getField(value, "rewards", 733865508, true);
				Dictionary<string, ChainEventRewardDef> table = new Dictionary<string, ChainEventRewardDef>();
				int index = 0;
				haxe.root.Array keys = Reflect.fields(source);
				while (index < keys.length) {
					string key = Runtime.toString(keys.__get(index));
					++index;
					// Field names are kept as strings here, so no parsing or collision between
					// them can occur.
					table.Add(key, new ChainEventRewardDef(Reflect.field(source, key)));
				}
				this._rewards = table;
			}
		}
		
		
		protected Dictionary<int, string> _rewardTable;
		
		protected Dictionary<string, ChainEventRewardDef> _rewards;
		
		public Dictionary<string, ChainEventRewardDef> rewards {
			get {
				return this._get_rewards();
			}
		}
		
		
		public Dictionary<int, string> rewardTable {
			get {
				return this._get_rewardTable();
			}
		}
		
		
		protected Dictionary<int, string> _get_rewardTable() {
			return this._rewardTable;
		}
		
		
		protected Dictionary<string, ChainEventRewardDef> _get_rewards() {
			return this._rewards;
		}
		
		
	}
}
