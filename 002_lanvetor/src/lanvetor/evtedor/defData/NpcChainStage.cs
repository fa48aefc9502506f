namespace lanvetor.evtedor.defData {
	/// <summary>
	/// The stage an npc chain event is at: the chain of cells it plays.
	/// </summary>
	public class NpcChainStage {
		public NpcChainStage(object value) {
			this._chain = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chain", 1169396993, true));
		}

		public string chain { get { return this._get_chain(); } }

		protected string _chain;

		protected string _get_chain() {
			return this._chain;
		}
	}
}
