/*
 * Represents one placed map item, built from a loosely typed object and updated by path-based
 * changes. The constructor reads coords, defId, itemId, level and state unconditionally, and reads
 * damageState and slotId only when present. Dispatch pops one path segment. If it is the last
 * segment, Dispatch replaces that field and raises its event. If more segments follow, a path
 * under coords, damageState or state goes to that child object's own Dispatch, and the other
 * fields reject it.
 */
namespace lanvetor.evtedor.gameData {
	public class MapItem : IDispatcher {
		#region Properties
		public event System.Action<MapItemState> stateChanged;
		public event System.Action<string> slotIdChanged;
		public event System.Action<int> levelChanged;
		public event System.Action<int> itemIdChanged;
		public event System.Action<string> defIdChanged;
		public event System.Action<MapItemDamageState> damageStateChanged;
		public event System.Action<lanvetor.evtedor.vector.Vector> coordsChanged;
		#endregion
		#region Accessors

		public MapItemState state { get { return _get_state(); } }
		public string slotId { get { return _get_slotId(); } }
		public int level { get { return _get_level(); } }
		public int itemId { get { return _get_itemId(); } }
		public string defId { get { return _get_defId(); } }
		public MapItemDamageState damageState { get { return _get_damageState(); } }
		public lanvetor.evtedor.vector.Vector coords { get { return _get_coords(); } }
		
		protected lanvetor.evtedor.vector.Vector _coords = null;
		protected MapItemDamageState _damageState = null;
		protected string _defId = null;
		protected int _itemId = default(int);
		protected int _level = default(int);
		protected string _slotId = null;
		protected MapItemState _state = null;
		protected lanvetor.evtedor.vector.Vector _get_coords() { return _coords; }
		protected MapItemDamageState _get_damageState() { return _damageState; }
		protected string _get_defId() { return _defId; }
		protected int _get_itemId() { return _itemId; }
		protected int _get_level() { return _level; }
		protected string _get_slotId() { return _slotId; }
		protected MapItemState _get_state() { return _state; }
		#endregion
		public MapItem(object value) {
			// coords and state are read without a hasField check, and each is wrapped in its own
			// dispatching object.
			_coords = new lanvetor.evtedor.vector.Vector(haxe.lang.Runtime.getField(value, "coords", 1216652318, true));
			if (haxe.root.Reflect.hasField(value, "damageState")) {
				_damageState = new MapItemDamageState(haxe.lang.Runtime.getField(value, "damageState", 1684497186, true));
			}
			_defId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
			// The double from getField_f is cast to int, truncating toward zero, so 7.5 becomes 7.
			_itemId = (int) (haxe.lang.Runtime.getField_f(value, "itemId", 151629774, true));
			_level = (int) (haxe.lang.Runtime.getField_f(value, "level", 1919096196, true));
			if (haxe.root.Reflect.hasField(value, "slotId")) {
				_slotId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "slotId", 1946687865, true));
			}
			_state = new MapItemState(haxe.lang.Runtime.getField(value, "state", 67859985, true));
		}
		/// <summary>
		/// Returns true when the top segment named a field of this class. A matched segment stays
		/// consumed, and only the default branch restores it.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string prop = path.Pop();
			bool isFinal = (path.Count == 0);
			switch (prop) {
			case "coords":
			if (isFinal) {
				// A final coords update builds a new Vector from value, so handlers bound to the
				// previous Vector remain on that old instance.
				_coords = new lanvetor.evtedor.vector.Vector(value);
				if (coordsChanged != null) {
					coordsChanged((lanvetor.evtedor.vector.Vector)(_coords));
				}
			} else {
				// coordsChanged is raised only on full replacement, not for these nested updates.
				coords.Dispatch(path, value);
			}
			break;
			case "damageState":
			if (isFinal) {
				// damageState is the only object field here that accepts null, which clears it.
				_damageState = (value == null ? (MapItemDamageState)(null) : new MapItemDamageState(value));
				if (damageStateChanged != null) {
					damageStateChanged((MapItemDamageState)(_damageState));
				}
			} else {
				damageState.Dispatch(path, value);
			}
			break;
			case "defId":
			if (isFinal) {
				_defId = haxe.lang.Runtime.toString(value);
				if (defIdChanged != null) {
					defIdChanged((string)(_defId));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: defId");
			}
			break;
			case "itemId":
			if (isFinal) {
				_itemId = haxe.lang.Runtime.toInt(value);
				if (itemIdChanged != null) {
					itemIdChanged((int)(_itemId));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: itemId");
			}
			break;
			case "level":
			if (isFinal) {
				_level = haxe.lang.Runtime.toInt(value);
				if (levelChanged != null) {
					levelChanged((int)(_level));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: level");
			}
			break;
			case "slotId":
			if (isFinal) {
				// slotId is optional, so a null value stays null instead of being converted.
				_slotId = (value == null ? null : haxe.lang.Runtime.toString(value));
				if (slotIdChanged != null) {
					slotIdChanged((string)(_slotId));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: slotId");
			}
			break;
			case "state":
			if (isFinal) {
				_state = new MapItemState(value);
				if (stateChanged != null) {
					stateChanged((MapItemState)(_state));
				}
			} else {
				state.Dispatch(path, value);
			}
			break;
			default:
				// Restores the segment and returns false so a caller can route the path elsewhere.
				path.Push(prop);
				return false;
			}
			return true;
		}
	}
}
