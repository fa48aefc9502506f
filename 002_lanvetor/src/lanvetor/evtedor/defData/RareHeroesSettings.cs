/*
 * Reads rare hero settings from one raw object in a single constructor pass. It produces a
 * coefficient object, two cost maps keyed by raw strings, an array of costs and one scalar cost.
 * No field is checked for presence. Every value is converted to int except the nested
 * coefficients, which stay double.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Settings of rare heroes and rare skills: costs and the coefficients applied to rare heroes.
	/// </summary>
	public class RareHeroesSettings {
		public RareHeroesSettings(object value) {
			this._rareHeroCoefs = new RareHeroesSettings_rareHeroCoefs(global::haxe.lang.Runtime.getField(value, "rareHeroCoefs", 1646952938, true));
			// Keys stay as given and each cost passes through toInt, so a raw 300 is stored as
			// 300. rareSkillCost below follows the same rule.
			this._rareHeroCost = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), global::haxe.lang.Runtime.getField(value, "rareHeroCost", 517777065, true));
			// Cast directly to a raw array before copying. A value of another type fails here, and
			// the source length fixes the size of the int array.
			global::haxe.root.Array<object> rareSkillChangeCostsSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "rareSkillChangeCosts", 246004007, true)) );
			this._rareSkillChangeCosts = new int[rareSkillChangeCostsSrc.length];
			// Order is kept, so index i of the result holds the converted value at position i of
			// the source list.
			for (int i = 0; i < rareSkillChangeCostsSrc.length; i++) this._rareSkillChangeCosts[i] = global::haxe.lang.Runtime.toInt(rareSkillChangeCostsSrc[i]);
			this._rareSkillCost = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), global::haxe.lang.Runtime.getField(value, "rareSkillCost", 516257532, true));
			// Read as a double and truncated toward zero by the int cast, so 12.7 in the data
			// becomes 12.
			this._rareSkillFuseCost = ((int) (global::haxe.lang.Runtime.getField_f(value, "rareSkillFuseCost", 1969617597, true)) );
		}

		public RareHeroesSettings_rareHeroCoefs rareHeroCoefs { get { return this._get_rareHeroCoefs(); } }

		protected RareHeroesSettings_rareHeroCoefs _rareHeroCoefs;

		protected RareHeroesSettings_rareHeroCoefs _get_rareHeroCoefs() {
			return this._rareHeroCoefs;
		}

		public global::System.Collections.Generic.Dictionary<string, int> rareHeroCost { get { return this._get_rareHeroCost(); } }

		protected global::System.Collections.Generic.Dictionary<string, int> _rareHeroCost;

		protected global::System.Collections.Generic.Dictionary<string, int> _get_rareHeroCost() {
			return this._rareHeroCost;
		}

		public int[] rareSkillChangeCosts { get { return this._get_rareSkillChangeCosts(); } }

		protected int[] _rareSkillChangeCosts;

		protected int[] _get_rareSkillChangeCosts() {
			return this._rareSkillChangeCosts;
		}

		public global::System.Collections.Generic.Dictionary<string, int> rareSkillCost { get { return this._get_rareSkillCost(); } }

		protected global::System.Collections.Generic.Dictionary<string, int> _rareSkillCost;

		protected global::System.Collections.Generic.Dictionary<string, int> _get_rareSkillCost() {
			return this._rareSkillCost;
		}

		public int rareSkillFuseCost { get { return this._get_rareSkillFuseCost(); } }

		protected int _rareSkillFuseCost;

		protected int _get_rareSkillFuseCost() {
			return this._rareSkillFuseCost;
		}
	}
}
