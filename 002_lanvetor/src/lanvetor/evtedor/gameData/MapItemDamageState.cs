/*
 * Holds three numeric values, startTime, startPercent and endTime, read as doubles from a loosely
 * typed object. The constructor reads all three with no presence check. Dispatch replaces one
 * value at a time when the path ends at its name, raising that value's changed event after the
 * assignment. All three are leaves, so any path that continues past them throws.
 */
namespace lanvetor.evtedor.gameData {
	public class MapItemDamageState : IDispatcher {
		#region Properties
		public event System.Action<double> startTimeChanged;
		public event System.Action<double> startPercentChanged;
		public event System.Action<double> endTimeChanged;
		#endregion
		#region Accessors

		public double startTime { get { return _get_startTime(); } }
		public double startPercent { get { return _get_startPercent(); } }
		public double endTime { get { return _get_endTime(); } }
		
		protected double _endTime = default(double);
		protected double _startPercent = default(double);
		protected double _startTime = default(double);
		protected double _get_endTime() { return _endTime; }
		protected double _get_startPercent() { return _startPercent; }
		protected double _get_startTime() { return _startTime; }
		#endregion
		public MapItemDamageState(object value) {
			_endTime = haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			_startPercent = haxe.lang.Runtime.getField_f(value, "startPercent", 1787203203, true);
			_startTime = haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
		}
		/// <summary>
		/// Pops the top segment. An unmatched name is pushed back and false is returned, leaving
		/// path as it came in.
		/// </summary>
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
			case "startPercent":
			if (isFinal) {
				_startPercent = haxe.lang.Runtime.toDouble(value);
				if (startPercentChanged != null) {
					startPercentChanged((double)(_startPercent));
				}
			} else {
				throw new System.Exception("Invalid change dispatch: startPercent");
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
			default:
				path.Push(prop);
				return false;
			}
			return true;
		}
	}
}
