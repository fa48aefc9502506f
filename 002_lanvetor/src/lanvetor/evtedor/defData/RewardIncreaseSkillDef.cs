namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Skill part that raises a reward (resource generation, rewards or safe box); resourceId, when set, limits it to one resource.
	/// </summary>
	public class RewardIncreaseSkillDef : MultiplierSkillDef {
		public RewardIncreaseSkillDef(object value) : base(value) {
			if (global::haxe.root.Reflect.hasField(value, "resourceId")) {
				this._resourceId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "resourceId", 1091300425, true));
			}
		}

		public string resourceId { get { return this._get_resourceId(); } }

		protected string _resourceId;

		protected string _get_resourceId() {
			return this._resourceId;
		}
	}
}
