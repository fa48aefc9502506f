/*
 * Reads an npc chain event from an untyped object. type is parsed by NpcChainEntity_type, and each
 * element of stages is parsed by NpcChainEntity_stage in source order. name, icon, iconUrl and
 * minLevel are also required. chainsSetId, saveDamage, levels and chainSetDesc are optional and
 * stay null when their key is missing. Every property returns the stored value, so the stages
 * array and the levels dictionary are shared with all callers.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// An npc chain event: its name and view, when it runs (type), its stages and who may enter it.
	/// With a levels map, the stage is picked by the player's level.
	/// </summary>
	public class NpcChainEntity {
		public NpcChainEntity(object value) {
			this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
			this._type = new NpcChainEntity_type(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			global::haxe.root.Array<object> stagesSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "stages", 99744757, true)) );
			this._stages = new NpcChainEntity_stage[stagesSrc.length];
			// Stages keep source order, so stage i of the data becomes _stages[i]; an empty list
			// gives an empty array.
			for (int i = 0; i < stagesSrc.length; i++) this._stages[i] = new NpcChainEntity_stage(stagesSrc[i]);
			// minLevel is read as a double and cast to int, which truncates toward zero: 10.7
			// becomes 10.
			this._minLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "minLevel", 1771733650, true)) );
			if (global::haxe.root.Reflect.hasField(value, "chainsSetId")) {
				this._chainsSetId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chainsSetId", 1041121899, true));
			}
			// saveDamage is Nullable<bool>, so a missing key gives null rather than false.
			if (global::haxe.root.Reflect.hasField(value, "saveDamage")) {
				this._saveDamage = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "saveDamage", 1721637772, true));
			}
			// levels maps string keys to string values, each passed through Runtime.toString.
			// Because the keys stay strings, a lookup by a number must use its string form, such
			// as "5" for level 5.
			if (global::haxe.root.Reflect.hasField(value, "levels")) {
				this._levels = new global::lanvetor.DispatchingDictionary<string, string, string>(k => k, v => global::haxe.lang.Runtime.toString(v), global::haxe.lang.Runtime.getField(value, "levels", 609205871, true));
			}
			// iconUrl is required, unlike chainSetDesc next to it.
			this._iconUrl = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "iconUrl", 1444097398, true));
			if (global::haxe.root.Reflect.hasField(value, "chainSetDesc")) {
				this._chainSetDesc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chainSetDesc", 294077458, true));
			}
		}

		public string name { get { return this._get_name(); } }

		protected string _name;

		protected string _get_name() {
			return this._name;
		}

		public string icon { get { return this._get_icon(); } }

		protected string _icon;

		protected string _get_icon() {
			return this._icon;
		}

		public NpcChainEntity_type type { get { return this._get_type(); } }

		protected NpcChainEntity_type _type;

		protected NpcChainEntity_type _get_type() {
			return this._type;
		}

		public NpcChainEntity_stage[] stages { get { return this._get_stages(); } }

		protected NpcChainEntity_stage[] _stages;

		protected NpcChainEntity_stage[] _get_stages() {
			return this._stages;
		}

		public int minLevel { get { return this._get_minLevel(); } }

		protected int _minLevel;

		protected int _get_minLevel() {
			return this._minLevel;
		}

		public string chainsSetId { get { return this._get_chainsSetId(); } }

		protected string _chainsSetId;

		protected string _get_chainsSetId() {
			return this._chainsSetId;
		}

		public global::System.Nullable<bool> saveDamage { get { return this._get_saveDamage(); } }

		protected global::System.Nullable<bool> _saveDamage;

		protected global::System.Nullable<bool> _get_saveDamage() {
			return this._saveDamage;
		}

		/// <summary>
		/// Returns the stored dictionary itself, shared with every caller, or null when the data
		/// had no levels key.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, string> levels { get { return this._get_levels(); } }

		protected global::System.Collections.Generic.Dictionary<string, string> _levels;

		protected global::System.Collections.Generic.Dictionary<string, string> _get_levels() {
			return this._levels;
		}

		public string iconUrl { get { return this._get_iconUrl(); } }

		protected string _iconUrl;

		protected string _get_iconUrl() {
			return this._iconUrl;
		}

		public string chainSetDesc { get { return this._get_chainSetDesc(); } }

		protected string _chainSetDesc;

		protected string _get_chainSetDesc() {
			return this._chainSetDesc;
		}
	}
}
