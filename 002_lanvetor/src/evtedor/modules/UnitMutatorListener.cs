/*
 * Mirrors the timers of weapon storage items into storage under self/unitMutators/<unitMutatorId>,
 * where each entry holds the state's endTime. An entry is set when an item is added in the idle
 * state or changes into it. It is deleted when the item expires or is removed. Setting and
 * removing both resolve the item's map item def first and throw when that def is missing.
 */
using haxe.lang;
using haxe.root;
using evtedor.core;

namespace evtedor.modules
{
	public class UnitMutatorListener : HxObject, IMapChangeListener
	{
		private const int StateHash = 67859985;
		private const int StateIdHash = 912399436;
		private const int EndTimeHash = 790726024;
		private const int DefIdHash = 1461859584;
		private const int UnitMutatorIdHash = 1768295481;

		public DataStorage storage;
		public DefStorage defs;

		public UnitMutatorListener(DataStorage storage, DefStorage defs)
		{
			this.storage = storage;
			this.defs = defs;
		}

		public virtual void itemAdded(object item)
		{
			object state = Runtime.getField(item, "state", StateHash, true);
			if (Runtime.toString(Runtime.getField(state, "stateId", StateIdHash, true)) == "idle") {
				this.setMutator(item);
			}
		}

		public virtual void itemRemoved(object item)
		{
			// Deletes regardless of the item's current state.
			this.removeMutator(item);
		}

		public virtual void itemStateChanged(object item, object oldState)
		{
			object state = Runtime.getField(item, "state", StateHash, true);
			// States other than expired and idle leave the entry as it is.
			switch (Runtime.toString(Runtime.getField(state, "stateId", StateIdHash, true))) {
			case "expired":
				this.removeMutator(item);
				break;
			case "idle":
				this.setMutator(item);
				break;
			default:
				break;
			}
		}

		public virtual void itemLevelChanged(object item, int level)
		{
		}

		private void setMutator(object item)
		{
			double endTime = Runtime.getField_f(Runtime.getField(item, "state", StateHash, true), "endTime", EndTimeHash, true);
			object weaponStorageDef = this.getWeaponStorageDef(item, "src/evtedor/modules/UnitsModule.hx:387: characters 19-51");
			if (weaponStorageDef != null) {
				// Keyed by the def's unitMutatorId, so items sharing a def share one entry, and
				// removing any of them deletes it for all.
				this.storage._set(new Array(new object[] { "self", "unitMutators", unitMutatorIdOf(weaponStorageDef) }), endTime);
			}
		}

		private void removeMutator(object item)
		{
			object weaponStorageDef = this.getWeaponStorageDef(item, "src/evtedor/modules/UnitsModule.hx:381: characters 19-51");
			if (weaponStorageDef != null) {
				this.storage._delete(new Array(new object[] { "self", "unitMutators", unitMutatorIdOf(weaponStorageDef) }));
			}
		}

		private object getWeaponStorageDef(object item, string location)
		{
			object weapon = this.defs._get(new Array(new object[] { "mapItems", Runtime.toString(Runtime.getField(item, "defId", DefIdHash, true)) }));
			if (weapon == null) {
				// The location text is used only in this message.
				throw HaxeException.wrap("Value is null! (at " + location + ")");
			}
			return CastTools.as_WeaponStorageDef(weapon);
		}

		private static string unitMutatorIdOf(object weaponStorageDef)
		{
			return Runtime.toString(Runtime.getField(weaponStorageDef, "unitMutatorId", UnitMutatorIdHash, true));
		}
	}
}
