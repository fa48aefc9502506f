/*
 * Holds a read-only snapshot of a hero's damage and health, copied once from a dynamic object at
 * construction and exposed through getter-only properties.
 */
namespace lanvetor.evtedor.modules.heroes.heroesQueries
{
public class ReturnType_calculateHeroStats {
	protected int _damage;
	protected int _health;
	public ReturnType_calculateHeroStats (object value) {
		// Both values are read as numbers and cast to int.
		this._damage = (int)global::haxe.lang.Runtime.getField_f(value, "damage", 501518447, true);;
		this._health = (int)global::haxe.lang.Runtime.getField_f(value, "health", 2097555612, true);;
	}
	public int health {
		get {
			return this._get_health();
		}
	}

	public int damage {
		get {
			return this._get_damage();
		}
	}

	protected int _get_damage () {
		return this._damage;
	}
	protected int _get_health () {
		return this._health;
	}
}
}
