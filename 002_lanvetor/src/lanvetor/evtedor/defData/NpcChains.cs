/*
 * Builds the whole npc chain configuration from one raw object in a single constructor pass,
 * wrapping each top-level field in a typed object or dictionary. No field is checked for presence
 * first, unlike the optional parts read by NpcChainEntity_type and ProductSaleType. Two of the
 * maps, chains and rewardTables, are nested: their outer keys stay strings and their inner string
 * keys are parsed to int. Each property returns the same stored instance on every read.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Npc chain settings: the cell chains, the events, the hero restrictions, the step rewards and the reward tables.
	/// A reward table maps a milestone (points or streak count) to the id of its reward in rewards.
	/// </summary>
	public class NpcChains {
		public NpcChains(object value) {
			// Outer keys stay strings. Each inner raw map becomes a dictionary whose keys go
			// through Std.parseInt and then toInt, and whose values become NpcChainCell objects.
			// For example, an inner key "3" is stored as cell 3.
			this._chains = new global::lanvetor.DispatchingDictionary<string, global::System.Collections.Generic.Dictionary<int, NpcChainCell>, global::System.Collections.Generic.Dictionary<int, NpcChainCell>>(k => k, v => new global::lanvetor.DispatchingDictionary<int, NpcChainCell, NpcChainCell>(k => global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k)), v => new NpcChainCell(v), v), global::haxe.lang.Runtime.getField(value, "chains", 930008146, true));
			// Events are keyed by their raw string id, and each value is wrapped in an
			// NpcChainEntity.
			this._events = new global::lanvetor.DispatchingDictionary<string, NpcChainEntity, NpcChainEntity>(k => k, v => new NpcChainEntity(v), global::haxe.lang.Runtime.getField(value, "events", 376065817, true));
			// misc is one object rather than a map, so it is wrapped directly.
			this._misc = new NpcChains_misc(global::haxe.lang.Runtime.getField(value, "misc", 1214010092, true));
			// Restriction records are keyed by raw string. A record may still hold no hero list,
			// in which case its heroRestrictions is null.
			this._restrictions = new global::lanvetor.DispatchingDictionary<string, NpcChainRestrictionRecord, NpcChainRestrictionRecord>(k => k, v => new NpcChainRestrictionRecord(v), global::haxe.lang.Runtime.getField(value, "restrictions", 1109859047, true));
			// Reward definitions keyed by raw string id. The rewardTables map below holds these
			// ids as plain strings.
			this._rewards = new global::lanvetor.DispatchingDictionary<string, ChainEventRewardDef, ChainEventRewardDef>(k => k, v => new ChainEventRewardDef(v), global::haxe.lang.Runtime.getField(value, "rewards", 733865508, true));
			// Same two-level shape as chains, but inner values go through toString. A milestone
			// key "100" becomes int 100, and its value stays a string id. Nothing here checks that
			// the id exists in rewards.
			this._rewardTables = new global::lanvetor.DispatchingDictionary<string, global::System.Collections.Generic.Dictionary<int, string>, global::System.Collections.Generic.Dictionary<int, string>>(k => k, v => new global::lanvetor.DispatchingDictionary<int, string, string>(k => global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k)), v => global::haxe.lang.Runtime.toString(v), v), global::haxe.lang.Runtime.getField(value, "rewardTables", 1457561972, true));
		}

		/// <summary>
		/// Declared as Dictionary while a DispatchingDictionary is stored, so this property exposes
		/// only the Dictionary surface.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, NpcChainCell>> chains { get { return this._get_chains(); } }

		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, NpcChainCell>> _chains;

		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, NpcChainCell>> _get_chains() {
			return this._chains;
		}

		public global::System.Collections.Generic.Dictionary<string, NpcChainEntity> events { get { return this._get_events(); } }

		protected global::System.Collections.Generic.Dictionary<string, NpcChainEntity> _events;

		protected global::System.Collections.Generic.Dictionary<string, NpcChainEntity> _get_events() {
			return this._events;
		}

		public NpcChains_misc misc { get { return this._get_misc(); } }

		protected NpcChains_misc _misc;

		protected NpcChains_misc _get_misc() {
			return this._misc;
		}

		public global::System.Collections.Generic.Dictionary<string, NpcChainRestrictionRecord> restrictions { get { return this._get_restrictions(); } }

		protected global::System.Collections.Generic.Dictionary<string, NpcChainRestrictionRecord> _restrictions;

		protected global::System.Collections.Generic.Dictionary<string, NpcChainRestrictionRecord> _get_restrictions() {
			return this._restrictions;
		}

		public global::System.Collections.Generic.Dictionary<string, ChainEventRewardDef> rewards { get { return this._get_rewards(); } }

		protected global::System.Collections.Generic.Dictionary<string, ChainEventRewardDef> _rewards;

		protected global::System.Collections.Generic.Dictionary<string, ChainEventRewardDef> _get_rewards() {
			return this._rewards;
		}

		/// <summary>
		/// Inner dictionaries are keyed by int, so a lookup must use the parsed number, not the
		/// original string key.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, string>> rewardTables { get { return this._get_rewardTables(); } }

		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, string>> _rewardTables;

		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, string>> _get_rewardTables() {
			return this._rewardTables;
		}
	}
}
