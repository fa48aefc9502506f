namespace lanvetor.evtedor.defData {
	/// <summary>
	/// One difficulty of an npc chain stage: its reward tables, multipliers, the battle restrictions (ids of npcChains.restrictions) and the texts that describe it.
	/// </summary>
	public class NpcChainDifficulty {
		public NpcChainDifficulty(object value) {
			// Each modifier is a Nullable<double> that is set only when its key exists, so null
			// means unset and is distinct from 0 or 1; whatever applies it has to supply its own
			// value for the null case.
			if (global::haxe.root.Reflect.hasField(value, "resourceRewardMultiplier")) {
				this._resourceRewardMultiplier = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "resourceRewardMultiplier", 1768586430, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "buildingHealthModifier")) {
				this._buildingHealthModifier = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "buildingHealthModifier", 946673063, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "buildingDamageModifier")) {
				this._buildingDamageModifier = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "buildingDamageModifier", 1703151738, true));
			}
			// advantagesInfos and disadvantagesInfos keep source order. A missing key leaves the
			// array null, while a present but empty list gives an empty array, so callers must
			// handle both cases.
			if (global::haxe.root.Reflect.hasField(value, "advantagesInfos")) {
				global::haxe.root.Array<object> advantagesInfosSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "advantagesInfos", 900302781, true)) );
				this._advantagesInfos = new string[advantagesInfosSrc.length];
				for (int i = 0; i < advantagesInfosSrc.length; i++) this._advantagesInfos[i] = global::haxe.lang.Runtime.toString(advantagesInfosSrc[i]);
			}
			if (global::haxe.root.Reflect.hasField(value, "disadvantagesInfos")) {
				global::haxe.root.Array<object> disadvantagesInfosSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "disadvantagesInfos", 357986863, true)) );
				this._disadvantagesInfos = new string[disadvantagesInfosSrc.length];
				for (int i = 0; i < disadvantagesInfosSrc.length; i++) this._disadvantagesInfos[i] = global::haxe.lang.Runtime.toString(disadvantagesInfosSrc[i]);
			}
			// restrictions is read without a presence check, so the key must exist; each id is
			// converted with Runtime.toString and kept in source order, and an empty list gives an
			// empty array.
			global::haxe.root.Array<object> restrictionsSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "restrictions", 1109859047, true)) );
			this._restrictions = new string[restrictionsSrc.length];
			for (int i = 0; i < restrictionsSrc.length; i++) this._restrictions[i] = global::haxe.lang.Runtime.toString(restrictionsSrc[i]);
			// pointMilestones, streakMilestones and topRewards are stored as single strings and
			// are not resolved into tables here, so resolving them is left to whoever reads these
			// properties.
			this._pointMilestones = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "pointMilestones", 1276944243, true));
			this._streakMilestones = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "streakMilestones", 1831421217, true));
			this._topRewards = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "topRewards", 395039759, true));
		}

		public global::System.Nullable<double> resourceRewardMultiplier { get { return this._get_resourceRewardMultiplier(); } }

		protected global::System.Nullable<double> _resourceRewardMultiplier;

		protected global::System.Nullable<double> _get_resourceRewardMultiplier() {
			return this._resourceRewardMultiplier;
		}

		public global::System.Nullable<double> buildingHealthModifier { get { return this._get_buildingHealthModifier(); } }

		protected global::System.Nullable<double> _buildingHealthModifier;

		protected global::System.Nullable<double> _get_buildingHealthModifier() {
			return this._buildingHealthModifier;
		}

		public global::System.Nullable<double> buildingDamageModifier { get { return this._get_buildingDamageModifier(); } }

		protected global::System.Nullable<double> _buildingDamageModifier;

		protected global::System.Nullable<double> _get_buildingDamageModifier() {
			return this._buildingDamageModifier;
		}

		public string[] advantagesInfos { get { return this._get_advantagesInfos(); } }

		protected string[] _advantagesInfos;

		protected string[] _get_advantagesInfos() {
			return this._advantagesInfos;
		}

		public string[] disadvantagesInfos { get { return this._get_disadvantagesInfos(); } }

		protected string[] _disadvantagesInfos;

		protected string[] _get_disadvantagesInfos() {
			return this._disadvantagesInfos;
		}

		/// <summary>
		/// Returns the stored array itself, so a change made through it is seen by every holder of
		/// this difficulty.
		/// </summary>
		public string[] restrictions { get { return this._get_restrictions(); } }

		protected string[] _restrictions;

		protected string[] _get_restrictions() {
			return this._restrictions;
		}

		public string pointMilestones { get { return this._get_pointMilestones(); } }

		protected string _pointMilestones;

		protected string _get_pointMilestones() {
			return this._pointMilestones;
		}

		public string streakMilestones { get { return this._get_streakMilestones(); } }

		protected string _streakMilestones;

		protected string _get_streakMilestones() {
			return this._streakMilestones;
		}

		public string topRewards { get { return this._get_topRewards(); } }

		protected string _topRewards;

		protected string _get_topRewards() {
			return this._topRewards;
		}
	}
}
