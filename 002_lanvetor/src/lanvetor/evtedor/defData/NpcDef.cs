namespace lanvetor.evtedor.defData {
	/// <summary>
	/// An npc of the dialogs: the view it is shown with.
	/// </summary>
	public class NpcDef {
		public NpcDef(object value) {
			this._view = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "view", 1313813093, true));
		}

		public string view { get { return this._get_view(); } }

		protected string _view;

		protected string _get_view() {
			return this._view;
		}
	}
}
