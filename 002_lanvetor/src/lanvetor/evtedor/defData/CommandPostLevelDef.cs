/*
 * Describes one command-post level. The base MapItemLevelDef constructor reads the shared fields
 * first. Then "ability" is copied only when it is present and stays null otherwise, while "energy"
 * is required and truncated to an int, so 12.8 becomes 12.
 */
namespace lanvetor.evtedor.defData {
	public class CommandPostLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef {

		public CommandPostLevelDef(object value) : base(value) {
			if (global::haxe.root.Reflect.hasField(value, "ability")) {
				this._ability = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "ability", 761356714, true));
			}

			this._energy = ((int)(global::haxe.lang.Runtime.getField_f(value, "energy", 2067310792, true)));
		}

		public int energy {
			get {
				return this._get_energy();
			}
		}

		public string ability {
			get {
				return this._get_ability();
			}
		}

		protected string _ability;
		protected int _energy;
		protected string _get_ability() {
			return this._ability;
		}

		protected int _get_energy() {
			return this._energy;
		}
	}
}
