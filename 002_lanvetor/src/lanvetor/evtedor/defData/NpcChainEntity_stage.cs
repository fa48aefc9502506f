/*
 * Wraps one raw stage record. The record's difficulties map becomes a dictionary of
 * NpcChainDifficulty objects, built once in the constructor; no member here replaces it
 * afterwards.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// One stage of an npc chain event, with its difficulties by name.
	/// </summary>
	public class NpcChainEntity_stage {
		public NpcChainEntity_stage(object value) {
			// Keys pass through k => k unchanged, and each raw value is wrapped in its own new
			// NpcChainDifficulty.
			this._difficulties = new global::lanvetor.DispatchingDictionary<string, NpcChainDifficulty, NpcChainDifficulty>(k => k, v => new NpcChainDifficulty(v), global::haxe.lang.Runtime.getField(value, "difficulties", 39765849, true));
		}

		public global::System.Collections.Generic.Dictionary<string, NpcChainDifficulty> difficulties { get { return this._get_difficulties(); } }

		protected global::System.Collections.Generic.Dictionary<string, NpcChainDifficulty> _difficulties;

		protected global::System.Collections.Generic.Dictionary<string, NpcChainDifficulty> _get_difficulties() {
			return this._difficulties;
		}
	}
}
