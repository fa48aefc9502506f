/*
 * Keeps one squad entry per training ground in storage under self/squads/<itemId>, driven by map
 * change callbacks. An entry is written when a training ground appears outside the building state
 * or leaves that state, and it is deleted on removal. Level changes copy the item's level into the
 * entry. An item counts as a training ground only when the def type registry maps its defId to
 * TrainingGroundDef.
 */
using haxe.lang;
using haxe.root;
using evtedor.core;

namespace evtedor.modules
{
	public class TrainingGroundListener : HxObject, IMapChangeListener
	{
		private const int StateHash = 67859985;
		private const int StateIdHash = 912399436;
		private const int DefIdHash = 1461859584;
		private const int ItemIdHash = 151629774;
		private const int LevelHash = 1919096196;
		private const int CountHash = 1248019663;
		private const int UnitsHash = 652700015;
		private const int TrainingGroundLevelHash = 1854885251;

		public UnitsModule unitsModule;
		public DataStorage storage;
		public DefStorage defs;

		public TrainingGroundListener(UnitsModule unitsModule, DataStorage storage, DefStorage defs)
		{
			this.unitsModule = unitsModule;
			this.storage = storage;
			this.defs = defs;
		}

		public virtual void itemAdded(object item)
		{
			if (stateIdOf(item) != "building" && isTrainingGround(item)) {
				this.createSquad(item);
			}
		}

		public virtual void itemRemoved(object item)
		{
			// Skipped while building, because no squad is created until construction ends and so
			// there is nothing to delete.
			if (stateIdOf(item) != "building" && isTrainingGround(item)) {
				this.storage._delete(new Array(new object[] { "self", "squads", squadKey(item) }));
			}
		}

		public virtual void itemStateChanged(object item, object oldState)
		{
			// oldState is read as the state object itself, so this fires only on the transition
			// out of "building".
			if (Runtime.toString(Runtime.getField(oldState, "stateId", StateIdHash, true)) == "building" && isTrainingGround(item)) {
				this.createSquad(item);
			}
		}

		public virtual void itemLevelChanged(object item, int level)
		{
			if (isTrainingGround(item)) {
				// Writes the item's own level field, not the level argument.
				this.storage._set(new Array(new object[] { "self", "squads", squadKey(item), "trainingGroundLevel" }), Runtime.getField_f(item, "level", LevelHash, true));
			}
		}

		public virtual void createSquad(object item)
		{
			string unitDefId = this.unitsModule.getUnitDefIdWithMinRequiredSpace();
			// When no unit def id is available, the training ground gets no squad entry at all.
			if (unitDefId != null) {
				Array path = new Array(new object[] { "self", "squads", squadKey(item) });
				int level = (int)Runtime.getField_f(item, "level", LevelHash, true);
				object units = new DynamicObject(new int[] { DefIdHash }, new object[] { unitDefId }, new int[] { CountHash }, new double[] { 0 });
				object val = new DynamicObject(new int[] { UnitsHash }, new object[] { units }, new int[] { TrainingGroundLevelHash }, new double[] { level });
				// Replaces the whole entry at this path. For item 42 at level 3, it writes
				// self/squads/42 holding the chosen unit def id with count 0 and the level 3.
				this.storage._set(path, val);
			}
		}

		private static string stateIdOf(object item)
		{
			return Runtime.toString(Runtime.getField(Runtime.getField(item, "state", StateHash, true), "stateId", StateIdHash, true));
		}

		private static bool isTrainingGround(object item)
		{
			string defId = Runtime.toString(Runtime.getField(item, "defId", DefIdHash, true));
			return Runtime.toString(Reflect.@field(CastTools.defTypeRegistry, Runtime.concat("MapItemDef.", defId))) == "TrainingGroundDef";
		}

		private static string squadKey(object item)
		{
			int itemId = (int)Runtime.getField_f(item, "itemId", ItemIdHash, true);
			return Std.@string(itemId);
		}
	}
}
