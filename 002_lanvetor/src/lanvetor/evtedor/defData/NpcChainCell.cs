/*
 * Reads one npc chain cell from an untyped object. The npc part goes to NpcChainCell_npc, coords
 * goes to Vector, and unlocks becomes an int array. All four fields are read without presence
 * checks, so each must exist.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// One cell of an npc chain: where it stands on the chain map, the base fought there, its reward points and the cells it unlocks.
	/// </summary>
	public class NpcChainCell {
		public NpcChainCell(object value) {
			this._npc = new NpcChainCell_npc(global::haxe.lang.Runtime.getField(value, "npc", 5495265, true));
			// rewardPoints is read as a double and cast to int, which truncates toward zero: 12.9
			// becomes 12 and -1.5 becomes -1.
			this._rewardPoints = ((int) (global::haxe.lang.Runtime.getField_f(value, "rewardPoints", 1370578674, true)) );
			global::haxe.root.Array<object> unlocksSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "unlocks", 1971439919, true)) );
			this._unlocks = new int[unlocksSrc.length];
			// unlocks keeps source order, and each element goes through Runtime.toInt; an empty
			// list gives an empty array rather than null.
			for (int i = 0; i < unlocksSrc.length; i++) this._unlocks[i] = global::haxe.lang.Runtime.toInt(unlocksSrc[i]);
			this._coords = new global::lanvetor.evtedor.vector.Vector(global::haxe.lang.Runtime.getField(value, "coords", 1216652318, true));
		}

		public NpcChainCell_npc npc { get { return this._get_npc(); } }

		protected NpcChainCell_npc _npc;

		protected NpcChainCell_npc _get_npc() {
			return this._npc;
		}

		public int rewardPoints { get { return this._get_rewardPoints(); } }

		protected int _rewardPoints;

		protected int _get_rewardPoints() {
			return this._rewardPoints;
		}

		public int[] unlocks { get { return this._get_unlocks(); } }

		protected int[] _unlocks;

		protected int[] _get_unlocks() {
			return this._unlocks;
		}

		public global::lanvetor.evtedor.vector.Vector coords { get { return this._get_coords(); } }

		protected global::lanvetor.evtedor.vector.Vector _coords;

		protected global::lanvetor.evtedor.vector.Vector _get_coords() {
			return this._coords;
		}
	}
}
