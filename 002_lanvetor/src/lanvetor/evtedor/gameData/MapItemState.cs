/*
 * Holds an item's stateId string plus startTime and endTime doubles, read from a loosely typed
 * object and kept current by Dispatch. All three keys are read without a hasField check. Dispatch
 * accepts only a path that ends at one of these names: it assigns the converted value, then raises
 * the matching event. A longer path throws, and an unknown name is pushed back and false is
 * returned.
 */
namespace lanvetor.evtedor.gameData {
	public class MapItemState : IDispatcher {
		#region Properties
		public event System.Action<string> stateIdChanged;
		public event System.Action<double> startTimeChanged;
		public event System.Action<double> endTimeChanged;
		#endregion
		#region Accessors

		public string stateId { get { return _get_stateId(); } }
		public double startTime { get { return _get_startTime(); } }
		public double endTime { get { return _get_endTime(); } }
		
		protected double _endTime = default(double);
		protected double _startTime = default(double);
		protected string _stateId = null;
		protected double _get_endTime() { return _endTime; }
		protected double _get_startTime() { return _startTime; }
		protected string _get_stateId() { return _stateId; }
		#endregion
		public MapItemState(object value) {
			_endTime = haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			_startTime = haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
			// stateId is converted with Runtime.toString directly, with no separate null branch
			// like the one MapItem uses for slotId.
			_stateId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "stateId", 912399436, true));
		}
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string prop = path.Pop();
			bool isFinal = (path.Count == 0);
			switch (prop) {
			case "endTime":
			if (isFinal) {
				_endTime = haxe.lang.Runtime.toDouble(value);
				if (endTimeChanged != null) {
					endTimeChanged((double)(_endTime));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: endTime");
			}
			break;
			case "startTime":
			if (isFinal) {
				_startTime = haxe.lang.Runtime.toDouble(value);
				if (startTimeChanged != null) {
					startTimeChanged((double)(_startTime));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: startTime");
			}
			break;
			case "stateId":
			if (isFinal) {
				// Handlers receive the stored value, so they see exactly what the stateId getter
				// will return.
				_stateId = haxe.lang.Runtime.toString(value);
				if (stateIdChanged != null) {
					stateIdChanged((string)(_stateId));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: stateId");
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
