/*
 * Holds three required values. Damage and range are integers truncated from the doubles that
 * getField_f returns, and friendlyFire is a flag converted with the runtime's toBool. All three
 * are read once in the constructor and exposed through read-only properties.
 */
namespace lanvetor.evtedor.defData {
	public class ExplodeOnDeathDef {
		protected int _damage;
		protected bool _friendlyFire;
		protected int _range;

		public ExplodeOnDeathDef (object value) {
			_damage = ((int)(haxe.lang.Runtime.getField_f(value, "damage", 501518447, true)));
			_friendlyFire = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "friendlyFire", 130457025, true));
			_range = ((int)(haxe.lang.Runtime.getField_f(value, "range", 1679795645, true)));
		}

		protected int _get_damage () {
			return this._damage;
		}

		protected bool _get_friendlyFire () {
			return this._friendlyFire;
		}

		protected int _get_range () {
			return this._range;
		}

		public int range {
			get {
				return _get_range();
			}
		}

		public bool friendlyFire {
			get {
				return _get_friendlyFire();
			}
		}

		public int damage {
			get {
				return _get_damage();
			}
		}
	}
}
