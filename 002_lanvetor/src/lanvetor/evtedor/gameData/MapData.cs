/*
 * Holds one map's state, read from a loosely typed object and kept current through path-based
 * change updates. The constructor copies each field from the object. It leaves optional fields
 * null when their key is absent, and wraps items and mineUpgrades in DispatchingDictionary
 * instances that convert keys and build MapItem or MineUpgrades values. Dispatch then takes the
 * top segment of a path stack. When that segment is the last one, it replaces the field and raises
 * the field's changed event. When more segments follow, it passes the rest to the matching
 * dictionary or rejects it.
 */
namespace lanvetor.evtedor.gameData {
	public class MapData : IDispatcher {
		#region Properties
		/// <summary>
		/// Each event fires from Dispatch right after its field is assigned, so handlers reading
		/// the property see the new value. The old value is never compared, so an identical
		/// repeated update still fires.
		/// </summary>
		public event System.Action<string> ownerChanged;
		public event System.Action<string> npcIdChanged;
		public event System.Action<DispatchingDictionary<string, MineUpgrades, MineUpgrades>> mineUpgradesChanged;
		public event System.Action<int?> mineLevelChanged;
		public event System.Action<int> lastItemIdChanged;
		public event System.Action<DispatchingDictionary<int, MapItem, MapItem>> itemsChanged;
		public event System.Action<string> idChanged;
		public event System.Action<string> clanIdChanged;
		public event System.Action<string> cellIdChanged;
		public event System.Action<int?> buildersChanged;
		#endregion
		#region Accessors

		public string owner { get { return _get_owner(); } }
		public string npcId { get { return _get_npcId(); } }
		public DispatchingDictionary<string, MineUpgrades, MineUpgrades> mineUpgrades { get { return _get_mineUpgrades(); } }
		public int? mineLevel { get { return _get_mineLevel(); } }
		public int lastItemId { get { return _get_lastItemId(); } }
		public DispatchingDictionary<int, MapItem, MapItem> items { get { return _get_items(); } }
		public string id { get { return _get_id(); } }
		public string clanId { get { return _get_clanId(); } }
		public string cellId { get { return _get_cellId(); } }
		public int? builders { get { return _get_builders(); } }
		
		/// <summary>
		/// The backing fields stay null, or 0 for _lastItemId, until the constructor finds the
		/// matching key, so readers of the optional properties must handle null.
		/// </summary>
		protected int? _builders = null;
		protected string _cellId = null;
		protected string _clanId = null;
		protected string _id = null;
		protected DispatchingDictionary<int, MapItem, MapItem> _items = null;
		protected int _lastItemId = default(int);
		protected int? _mineLevel = null;
		protected DispatchingDictionary<string, MineUpgrades, MineUpgrades> _mineUpgrades = null;
		protected string _npcId = null;
		protected string _owner = null;
		protected int? _get_builders() { return _builders; }
		protected string _get_cellId() { return _cellId; }
		protected string _get_clanId() { return _clanId; }
		protected string _get_id() { return _id; }
		protected DispatchingDictionary<int, MapItem, MapItem> _get_items() { return _items; }
		protected int _get_lastItemId() { return _lastItemId; }
		protected int? _get_mineLevel() { return _mineLevel; }
		protected DispatchingDictionary<string, MineUpgrades, MineUpgrades> _get_mineUpgrades() { return _mineUpgrades; }
		protected string _get_npcId() { return _npcId; }
		protected string _get_owner() { return _owner; }
		#endregion
		public MapData(object value) {
			// Optional keys are checked with Reflect.hasField first. The converted value is stored
			// only when the key exists; otherwise the null initializer stands.
			if (haxe.root.Reflect.hasField(value, "builders")) {
				_builders = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "builders", 1405410552, true)));
			}
			if (haxe.root.Reflect.hasField(value, "cellId")) {
				_cellId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "cellId", 75664925, true));
			}
			if (haxe.root.Reflect.hasField(value, "clanId")) {
				_clanId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "clanId", 84724049, true));
			}
			if (haxe.root.Reflect.hasField(value, "id")) {
				_id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
			}
			// items is read without a hasField check. String keys go through Std.parseInt, so a
			// key "12" becomes the int 12. Each value is built by ChildClassFactory.create with
			// the MapItem type name and then cast to MapItem.
			_items = new DispatchingDictionary<int, MapItem, MapItem>((k) => haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(k)), (v) => ((MapItem) (ChildClassFactory.create<object>("lanvetor.evtedor.gameData.MapItem", v))), haxe.lang.Runtime.getField(value, "items", 1108126720, true));
			// getField_f yields a double, and the explicit cast truncates toward zero, so 3.9
			// would be stored as 3.
			_lastItemId = (int) (haxe.lang.Runtime.getField_f(value, "lastItemId", 1407488708, true));
			if (haxe.root.Reflect.hasField(value, "mineLevel")) {
				_mineLevel = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "mineLevel", 206537201, true)));
			}
			if (haxe.root.Reflect.hasField(value, "mineUpgrades")) {
				// Unlike items, the keys here stay strings and each value is built directly with
				// the MineUpgrades constructor.
				_mineUpgrades = new DispatchingDictionary<string, MineUpgrades, MineUpgrades>((k1) => ((string) (k1)), (v1) => ((MineUpgrades) (new MineUpgrades(v1))), haxe.lang.Runtime.getField(value, "mineUpgrades", 1962387978, true));
			}
			if (haxe.root.Reflect.hasField(value, "npcId")) {
				_npcId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "npcId", 543626268, true));
			}
			if (haxe.root.Reflect.hasField(value, "owner")) {
				_owner = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "owner", 947296307, true));
			}
		}
		/// <summary>
		/// Pops one segment; isFinal is true when nothing remains beneath it. For example, a stack
		/// holding "items" on top of "12" pops "items", leaves one segment, and hands that
		/// remainder to items.Dispatch. Returns true when the segment matched a field of this
		/// class.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string prop = path.Pop();
			bool isFinal = (path.Count == 0);
			switch (prop) {
			case "builders":
			if (isFinal) {
				// A null value clears the field; anything else is converted with Runtime.toInt.
				_builders = (value == null ? (int?)(null) : (int?)(haxe.lang.Runtime.toInt(value)));
				if (buildersChanged != null) {
					buildersChanged((int?)(_builders));
				}
			} else {
				// A scalar field has no children, so a path that continues past it is rejected
				// with an exception instead of being ignored.
				throw new System.Exception("Invalid change dispatch: builders");
			}
			break;
			case "cellId":
			if (isFinal) {
				_cellId = (value == null ? null : haxe.lang.Runtime.toString(value));
				if (cellIdChanged != null) {
					cellIdChanged((string)(_cellId));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: cellId");
			}
			break;
			case "clanId":
			if (isFinal) {
				_clanId = (value == null ? null : haxe.lang.Runtime.toString(value));
				if (clanIdChanged != null) {
					clanIdChanged((string)(_clanId));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: clanId");
			}
			break;
			case "id":
			if (isFinal) {
				_id = (value == null ? null : haxe.lang.Runtime.toString(value));
				if (idChanged != null) {
					idChanged((string)(_id));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: id");
			}
			break;
			case "items":
			if (isFinal) {
				// A final update replaces the whole dictionary with one built from value, using
				// the same converters as the constructor. Listeners attached to the old dictionary
				// stay on the replaced instance.
				_items = new DispatchingDictionary<int, MapItem, MapItem>((k) => haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(k)), (v) => ((MapItem) (ChildClassFactory.create<object>("lanvetor.evtedor.gameData.MapItem", v))), value);
				if (itemsChanged != null) {
					itemsChanged((DispatchingDictionary<int, MapItem, MapItem>)(_items));
				}
			} else {
				// Nested updates are delegated without raising itemsChanged; this event fires only
				// when the whole dictionary is replaced.
				items.Dispatch(path, value);
			}
			break;
			case "lastItemId":
			if (isFinal) {
				// lastItemId is not nullable, so there is no null branch; the value always goes
				// through toInt.
				_lastItemId = haxe.lang.Runtime.toInt(value);
				if (lastItemIdChanged != null) {
					lastItemIdChanged((int)(_lastItemId));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: lastItemId");
			}
			break;
			case "mineLevel":
			if (isFinal) {
				_mineLevel = (value == null ? (int?)(null) : (int?)(haxe.lang.Runtime.toInt(value)));
				if (mineLevelChanged != null) {
					mineLevelChanged((int?)(_mineLevel));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: mineLevel");
			}
			break;
			case "mineUpgrades":
			if (isFinal) {
				// Unlike items, a null value here sets the dictionary itself to null.
				_mineUpgrades = (value == null ? (DispatchingDictionary<string, MineUpgrades, MineUpgrades>)(null) : new DispatchingDictionary<string, MineUpgrades, MineUpgrades>((k1) => ((string) (k1)), (v1) => ((MineUpgrades) (new MineUpgrades(v1))), value));
				if (mineUpgradesChanged != null) {
					mineUpgradesChanged((DispatchingDictionary<string, MineUpgrades, MineUpgrades>)(_mineUpgrades));
				}
			} else {
				// Remaining segments go to the MineUpgrades dictionary, again without raising
				// mineUpgradesChanged.
				mineUpgrades.Dispatch(path, value);
			}
			break;
			case "npcId":
			if (isFinal) {
				_npcId = (value == null ? null : haxe.lang.Runtime.toString(value));
				if (npcIdChanged != null) {
					npcIdChanged((string)(_npcId));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: npcId");
			}
			break;
			case "owner":
			if (isFinal) {
				_owner = (value == null ? null : haxe.lang.Runtime.toString(value));
				if (ownerChanged != null) {
					ownerChanged((string)(_owner));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: owner");
			}
			break;
			default:
				// An unknown segment is pushed back so the stack is unchanged when false is
				// returned, letting a caller try the same path elsewhere.
				path.Push(prop);
				return false;
			}
			return true;
		}
	}
}
