/*
 * Holds a map layout as a dictionary from integer keys to Vector positions, built from the items
 * field of a loosely typed object. When the path ends at items, Dispatch replaces the whole
 * dictionary and raises itemsChanged. Otherwise it hands the remaining path to the current
 * dictionary.
 */
namespace lanvetor.evtedor.gameData {
	public class MapLayout : IDispatcher {
		#region Properties
		public event System.Action<DispatchingDictionary<int, lanvetor.evtedor.vector.Vector, lanvetor.evtedor.vector.Vector>> itemsChanged;
		#endregion
		#region Accessors

		public DispatchingDictionary<int, lanvetor.evtedor.vector.Vector, lanvetor.evtedor.vector.Vector> items { get { return _get_items(); } }
		
		protected DispatchingDictionary<int, lanvetor.evtedor.vector.Vector, lanvetor.evtedor.vector.Vector> _items = null;
		protected DispatchingDictionary<int, lanvetor.evtedor.vector.Vector, lanvetor.evtedor.vector.Vector> _get_items() { return _items; }
		#endregion
		public MapLayout(object value) {
			// String keys are parsed to int, so "4" becomes 4, and each value is wrapped in a new
			// Vector.
			_items = new DispatchingDictionary<int, lanvetor.evtedor.vector.Vector, lanvetor.evtedor.vector.Vector>((k) => haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(k)), (v) => ((lanvetor.evtedor.vector.Vector) (new lanvetor.evtedor.vector.Vector(v))), haxe.lang.Runtime.getField(value, "items", 1108126720, true));
		}
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string prop = path.Pop();
			bool isFinal = (path.Count == 0);
			switch (prop) {
			case "items":
			if (isFinal) {
				// A final update builds a fresh dictionary with the same converters, so listeners
				// on the previous one stay with that instance.
				_items = new DispatchingDictionary<int, lanvetor.evtedor.vector.Vector, lanvetor.evtedor.vector.Vector>((k) => haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(k)), (v) => ((lanvetor.evtedor.vector.Vector) (new lanvetor.evtedor.vector.Vector(v))), value);
				if (itemsChanged != null) {
					itemsChanged((DispatchingDictionary<int, lanvetor.evtedor.vector.Vector, lanvetor.evtedor.vector.Vector>)(_items));
				}
			} else {
				// Nested updates do not raise itemsChanged; only a full replacement does.
				items.Dispatch(path, value);
			}
			break;
			default:
				// Pushing the segment back before returning false leaves the stack as the caller
				// passed it.
				path.Push(prop);
				return false;
			}
			return true;
		}
	}
}
