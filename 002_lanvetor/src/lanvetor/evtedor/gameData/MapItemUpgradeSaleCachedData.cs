/*
 * Adds a string array of map items to the upgrade sale data handled by its base class. The
 * constructor passes value to the base, then copies the mapItems array. Dispatch offers each path
 * to the base first and handles mapItems only when the base returns false.
 */
namespace lanvetor.evtedor.gameData {
	public class MapItemUpgradeSaleCachedData : UpgradesSaleCachedData, IDispatcher {
		#region Properties
		public event System.Action<string[]> mapItemsChanged;
		#endregion
		#region Accessors

		public string[] mapItems { get { return _get_mapItems(); } }
		
		protected string[] _mapItems = null;
		protected string[] _get_mapItems() { return _mapItems; }
		#endregion
		public MapItemUpgradeSaleCachedData(object value) : base(value) {
			haxe.root.Array source = (haxe.root.Array) (haxe.lang.Runtime.getField(value, "mapItems", 961485764, true));
			int count = source.length;
			var result = new string[count];
			// count-- tests before decrementing. For a length of 3 the test sees 3, 2 and 1 and
			// fills indexes 2, 1 and 0; an empty array gives an empty result.
			while (((count--) > 0)) {
				result[count] = haxe.lang.Runtime.toString(source.__get(count));
			}
			_mapItems = result;
		}
		override public bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			if (base.Dispatch(path, value)) {
				return true;
			}
			// This Pop expects the segment the base rejected to be on top of the stack again.
			string prop = path.Pop();
			bool isFinal = (path.Count == 0);
			switch (prop) {
			case "mapItems":
			if (isFinal) {
				haxe.root.Array source = (haxe.root.Array) (value);
				int count = source.length;
				var result = new string[count];
				while (((count--) > 0)) {
					result[count] = haxe.lang.Runtime.toString(source.__get(count));
				}
				_mapItems = result;
				if (mapItemsChanged != null) {
					mapItemsChanged((string[])(_mapItems));
				}
			} else {
				// Elements cannot be updated individually; the whole array must be replaced.
				throw new System.Exception("Invalid change dispatch: mapItems");
			}
			break;
			default:
				path.Push(prop);
				return false;
			}
			return true;
		}
	}
}
