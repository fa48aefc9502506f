/*
 * Turns a dynamic status object into a fixed typed snapshot: a chain definition id as a string,
 * two flags for whether the event has started and completed, and an optional squad id. Each value
 * is read once in the constructor and then served unchanged through getter-only properties.
 */
namespace lanvetor.evtedor.modules.npcChains.npcChainQueries
{
public class ChainHeroStatus {
	protected string _chainDefId;
	protected bool _eventCompleted;
	protected bool _eventStarted;
	protected System.Nullable<int> _squadId;
	public ChainHeroStatus (object value) {
		// chainDefId goes through toString and both flags go through toBool, so the source values
		// are converted rather than cast.
		this._chainDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chainDefId", 786123839, true));;
		this._eventCompleted = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "eventCompleted", 1476257297, true));;
		this._eventStarted = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "eventStarted", 1164976199, true));;
		// squadId is exposed as a nullable int and is left empty when the value carries no
		// squad id.
		object squadIdValue = global::haxe.lang.Runtime.getField(value, "squadId", 2059653429, true);
		// toInt runs only on a non-null value, so it is never handed the missing case.
		this._squadId = (squadIdValue == null) ? (global::System.Nullable<int>) null : (global::System.Nullable<int>) global::haxe.lang.Runtime.toInt(squadIdValue);;
	}
	public global::System.Nullable<int> squadId {
		get {
			return this._get_squadId();
		}
	}

	public bool eventStarted {
		get {
			return this._get_eventStarted();
		}
	}

	public bool eventCompleted {
		get {
			return this._get_eventCompleted();
		}
	}

	public string chainDefId {
		get {
			return this._get_chainDefId();
		}
	}

	protected string _get_chainDefId () {
		return this._chainDefId;
	}
	protected bool _get_eventCompleted () {
		return this._eventCompleted;
	}
	protected bool _get_eventStarted () {
		return this._eventStarted;
	}
	protected global::System.Nullable<int> _get_squadId () {
		return this._squadId;
	}
}
}
