namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Skill part that boosts buildings in range; with no defId it boosts every building, global extends it past the range.
	/// </summary>
	public class RangeBuildingBoostSkillDef : MultiplierSkillDef {
		public RangeBuildingBoostSkillDef(object value) : base(value) {
			if (global::haxe.root.Reflect.hasField(value, "defId")) {
				this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "global")) {
				this._global = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "global", 665989475, true));
			}
		}

		public string defId { get { return this._get_defId(); } }

		protected string _defId;

		protected string _get_defId() {
			return this._defId;
		}

		public global::System.Nullable<bool> @global { get { return this._get_global(); } }

		protected global::System.Nullable<bool> _global;

		protected global::System.Nullable<bool> _get_global() {
			return this._global;
		}
	}
}
