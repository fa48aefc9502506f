/*
 * Wraps a dynamic object that describes one boost outcome in a read-only typed view. The
 * constructor reads six fields by name through the haxe runtime once, and each public property
 * returns the stored copy through a protected getter. Nothing changes after construction, so later
 * edits to the source object are not seen here.
 */
namespace lanvetor.evtedor.modules.heroes.heroBoostModule
{
public class BoostResult {
	protected int _cost;
	protected bool _maxLevelReached;
	protected int _newExp;
	protected int _newLevel;
	protected int _oldExp;
	protected int _oldLevel;
	/// <summary>
	/// The numeric fields are read with getField_f and cast to int. maxLevelReached goes through
	/// toBool instead.
	/// </summary>
	public BoostResult (object value) {
		this._cost = (int)global::haxe.lang.Runtime.getField_f(value, "cost", 1103412813, true);;
		this._maxLevelReached = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "maxLevelReached", 235029042, true));;
		this._newExp = (int)global::haxe.lang.Runtime.getField_f(value, "newExp", 1905750045, true);;
		this._newLevel = (int)global::haxe.lang.Runtime.getField_f(value, "newLevel", 363682052, true);;
		this._oldExp = (int)global::haxe.lang.Runtime.getField_f(value, "oldExp", 1395772982, true);;
		this._oldLevel = (int)global::haxe.lang.Runtime.getField_f(value, "oldLevel", 1496199005, true);;
	}
	/// <summary>
	/// Each property only forwards to its protected getter, and none has a setter.
	/// </summary>
	public int oldLevel {
		get {
			return this._get_oldLevel();
		}
	}

	public int oldExp {
		get {
			return this._get_oldExp();
		}
	}

	public int newLevel {
		get {
			return this._get_newLevel();
		}
	}

	public int newExp {
		get {
			return this._get_newExp();
		}
	}

	public bool maxLevelReached {
		get {
			return this._get_maxLevelReached();
		}
	}

	public int cost {
		get {
			return this._get_cost();
		}
	}

	protected int _get_cost () {
		return this._cost;
	}
	protected bool _get_maxLevelReached () {
		return this._maxLevelReached;
	}
	protected int _get_newExp () {
		return this._newExp;
	}
	protected int _get_newLevel () {
		return this._newLevel;
	}
	protected int _get_oldExp () {
		return this._oldExp;
	}
	protected int _get_oldLevel () {
		return this._oldLevel;
	}
}
}
