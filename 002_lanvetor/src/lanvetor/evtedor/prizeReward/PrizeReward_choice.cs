/*
 * Models a prize choice made of up to five optional parts: chest, hero boost consumable, hero
 * parts and resource sub-objects, plus an optional random hero parts count. The constructor builds
 * only the parts whose fields exist in the source object, and absent parts stay null. Dispatch
 * then applies later changes. A path ending here replaces a whole part and raises that part's
 * changed event, while a longer path is handed to the part's own Dispatch.
 */
namespace lanvetor.evtedor.prizeReward
{
public class PrizeReward_choice : global::lanvetor.IDispatcher {
	public event global::System.Action<lanvetor.evtedor.prizeReward.PrizeReward_choice_chest> chestChanged;
	public event global::System.Action<lanvetor.evtedor.prizeReward.PrizeReward_choice_heroBoostConsumable> heroBoostConsumableChanged;
	public event global::System.Action<lanvetor.evtedor.prizeReward.PrizeReward_choice_heroParts> heroPartsChanged;
	public event global::System.Action<global::System.Nullable<int>> randomHeroPartsChanged;
	public event global::System.Action<lanvetor.evtedor.prizeReward.PrizeReward_choice_resource> resourceChanged;
	protected lanvetor.evtedor.prizeReward.PrizeReward_choice_chest _chest;
	protected lanvetor.evtedor.prizeReward.PrizeReward_choice_heroBoostConsumable _heroBoostConsumable;
	protected lanvetor.evtedor.prizeReward.PrizeReward_choice_heroParts _heroParts;
	protected global::System.Nullable<int> _randomHeroParts;
	protected lanvetor.evtedor.prizeReward.PrizeReward_choice_resource _resource;
	/// <summary>
	/// hasField is checked before each read, so a missing key leaves the member null instead of
	/// being read from the source.
	/// </summary>
	public PrizeReward_choice (object value) {
		if (global::haxe.root.Reflect.hasField(value, "chest")) {
			this._chest = new lanvetor.evtedor.prizeReward.PrizeReward_choice_chest(global::haxe.lang.Runtime.getField(value, "chest", 1169598145, true));;
		}
		if (global::haxe.root.Reflect.hasField(value, "heroBoostConsumable")) {
			this._heroBoostConsumable = new lanvetor.evtedor.prizeReward.PrizeReward_choice_heroBoostConsumable(global::haxe.lang.Runtime.getField(value, "heroBoostConsumable", 1380487884, true));;
		}
		if (global::haxe.root.Reflect.hasField(value, "heroParts")) {
			this._heroParts = new lanvetor.evtedor.prizeReward.PrizeReward_choice_heroParts(global::haxe.lang.Runtime.getField(value, "heroParts", 2041093830, true));;
		}
		// Unlike the other parts this is a plain count, held as a nullable int so that its absence
		// can be told apart from zero.
		if (global::haxe.root.Reflect.hasField(value, "randomHeroParts")) {
			this._randomHeroParts = (global::System.Nullable<int>) global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "randomHeroParts", 517440579, true));;
		}
		if (global::haxe.root.Reflect.hasField(value, "resource")) {
			this._resource = new lanvetor.evtedor.prizeReward.PrizeReward_choice_resource(global::haxe.lang.Runtime.getField(value, "resource", 312499406, true));;
		}
	}
	public lanvetor.evtedor.prizeReward.PrizeReward_choice_resource resource {
		get {
			return this._get_resource();
		}
	}

	public global::System.Nullable<int> randomHeroParts {
		get {
			return this._get_randomHeroParts();
		}
	}

	public lanvetor.evtedor.prizeReward.PrizeReward_choice_heroParts heroParts {
		get {
			return this._get_heroParts();
		}
	}

	public lanvetor.evtedor.prizeReward.PrizeReward_choice_heroBoostConsumable heroBoostConsumable {
		get {
			return this._get_heroBoostConsumable();
		}
	}

	public lanvetor.evtedor.prizeReward.PrizeReward_choice_chest chest {
		get {
			return this._get_chest();
		}
	}

	protected lanvetor.evtedor.prizeReward.PrizeReward_choice_chest _get_chest () {
		return this._chest;
	}
	protected lanvetor.evtedor.prizeReward.PrizeReward_choice_heroBoostConsumable _get_heroBoostConsumable () {
		return this._heroBoostConsumable;
	}
	protected lanvetor.evtedor.prizeReward.PrizeReward_choice_heroParts _get_heroParts () {
		return this._heroParts;
	}
	protected global::System.Nullable<int> _get_randomHeroParts () {
		return this._randomHeroParts;
	}
	protected lanvetor.evtedor.prizeReward.PrizeReward_choice_resource _get_resource () {
		return this._resource;
	}
	/// <summary>
	/// The stack holds path segments with the outermost field on top. Example: to change a chest's
	/// count, the caller pushes "count" and then "chest". This method pops "chest", sees one
	/// segment left and forwards to the chest, which pops "count", finds the stack empty, stores
	/// the int and raises its countChanged. At least one segment is required, because Pop on an
	/// empty stack throws.
	/// </summary>
	public virtual bool Dispatch (global::System.Collections.Generic.Stack<string> path, object value) {
		string field = path.Pop();
		bool nested = (path.Count > 0);
		switch (field) {
			case "chest":
			{
				if ((nested == false)) {
					// A null value clears the part. Any other value builds a fresh object, so
					// handlers attached to the old part's events no longer see changes to this
					// slot.
					this._chest = (value == null ? ((lanvetor.evtedor.prizeReward.PrizeReward_choice_chest) (null) ) : new lanvetor.evtedor.prizeReward.PrizeReward_choice_chest(value));;
					// The event fires after the field is assigned, so a handler that reads the
					// chest property sees the new value. It receives null when the part was
					// cleared.
					if ((this.chestChanged != null)) {
						this.chestChanged(this._chest);
					}
				} else {
					this.chest.Dispatch(path, value);
				}
				break;
			}
			
			
			case "heroBoostConsumable":
			{
				if ((nested == false)) {
					this._heroBoostConsumable = (value == null ? ((lanvetor.evtedor.prizeReward.PrizeReward_choice_heroBoostConsumable) (null) ) : new lanvetor.evtedor.prizeReward.PrizeReward_choice_heroBoostConsumable(value));;
					if ((this.heroBoostConsumableChanged != null)) {
						this.heroBoostConsumableChanged(this._heroBoostConsumable);
					}
				} else {
					this.heroBoostConsumable.Dispatch(path, value);
				}
				break;
			}
			
			
			case "heroParts":
			{
				if ((nested == false)) {
					this._heroParts = (value == null ? ((lanvetor.evtedor.prizeReward.PrizeReward_choice_heroParts) (null) ) : new lanvetor.evtedor.prizeReward.PrizeReward_choice_heroParts(value));;
					if ((this.heroPartsChanged != null)) {
						this.heroPartsChanged(this._heroParts);
					}
				} else {
					this.heroParts.Dispatch(path, value);
				}
				break;
			}
			
			
			case "randomHeroParts":
			{
				if ((nested == false)) {
					// A null value empties the count, and anything else is converted with toInt.
					this._randomHeroParts = (value == null ? default(global::System.Nullable<int>) : ((global::System.Nullable<int>) (((int) (global::haxe.lang.Runtime.toInt(value)) )) ));;
					if ((this.randomHeroPartsChanged != null)) {
						this.randomHeroPartsChanged(this._randomHeroParts);
					}
				} else {
					// randomHeroParts is a plain number with no fields, so a longer path cannot
					// apply to it and throws.
					throw new global::System.Exception("Invalid change dispatch: randomHeroParts");
				}
				break;
			}
			
			
			case "resource":
			{
				if ((nested == false)) {
					this._resource = (value == null ? ((lanvetor.evtedor.prizeReward.PrizeReward_choice_resource) (null) ) : new lanvetor.evtedor.prizeReward.PrizeReward_choice_resource(value));;
					if ((this.resourceChanged != null)) {
						this.resourceChanged(this._resource);
					}
				} else {
					this.resource.Dispatch(path, value);
				}
				break;
			}
			
			
			default:
			{
				// An unknown segment is pushed back so the caller gets the stack exactly as it
				// passed it, together with false.
				path.Push(field);
				return false;
			}
			
		}
		return true;
	}
}
}
