namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Npc chain settings: the cell chains, the hero restrictions and the step rewards.
	/// </summary>
	public class NpcChains {
		public NpcChains(object value) {
			this._chains = new global::lanvetor.DispatchingDictionary<string, global::System.Collections.Generic.Dictionary<int, NpcChainCell>, global::System.Collections.Generic.Dictionary<int, NpcChainCell>>(k => k, v => new global::lanvetor.DispatchingDictionary<int, NpcChainCell, NpcChainCell>(k => global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k)), v => new NpcChainCell(v), v), global::haxe.lang.Runtime.getField(value, "chains", 930008146, true));
			this._restrictions = new global::lanvetor.DispatchingDictionary<string, NpcChainRestrictionRecord, NpcChainRestrictionRecord>(k => k, v => new NpcChainRestrictionRecord(v), global::haxe.lang.Runtime.getField(value, "restrictions", 1109859047, true));
			this._rewards = new global::lanvetor.DispatchingDictionary<string, ChainEventRewardDef, ChainEventRewardDef>(k => k, v => new ChainEventRewardDef(v), global::haxe.lang.Runtime.getField(value, "rewards", 733865508, true));
		}

		public global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, NpcChainCell>> chains { get { return this._get_chains(); } }

		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, NpcChainCell>> _chains;

		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, NpcChainCell>> _get_chains() {
			return this._chains;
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
	}
}
