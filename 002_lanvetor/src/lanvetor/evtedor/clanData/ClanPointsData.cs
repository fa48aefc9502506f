/*
 * Holds a clan's point total and its last change time. Both are read from a dynamic object at
 * construction and then updated by Dispatch, which writes a field and raises its Changed event.
 */
namespace lanvetor.evtedor.clanData {
	public class ClanPointsData : IDispatcher {
		public ClanPointsData(object value) {
			// Both fields are read without a hasField check, so the source must contain them.
			// Points are truncated by the int cast; for example, 12.6 becomes 12.
			this._lastPointsChangeTime = ((double) (((double) (global::haxe.lang.Runtime.getField_f(value, "lastPointsChangeTime", 744272918, true)) )) );
			this._points = ((int) (((double) (global::haxe.lang.Runtime.getField_f(value, "points", 1999508003, true)) )) );
		}
		
		
		#region points
		public event System.Action<int> pointsChanged;
		protected int _points;
		
		public int points {
			 get { return ((int) (this._get_points()) ); }
		}
		
		protected int _get_points() {
			return this._points;
		}
		
		/// <summary>
		/// Pops one field name off the stack. Both fields are scalar, so a deeper path throws. An
		/// unknown name is pushed back and false is returned.
		/// </summary>
		public virtual   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string field = path.Pop();
			bool nextPath = ((int) (path.Count) ) > ((int) (0) );
			if (field == "lastPointsChangeTime") {
				if ((!( nextPath ))) {
					this._lastPointsChangeTime = global::haxe.lang.Runtime.toDouble(((object) (((value))) ));
					// Fires after assignment and without comparing to the old value, so repeated
					// identical changes still notify handlers.
					if (( this.lastPointsChangeTimeChanged != default(System.Action<double>) )) {
						this.lastPointsChangeTimeChanged(this._lastPointsChangeTime);
					}
					
				}
				 else  {
					throw new global::System.Exception("Invalid change dispatch: lastPointsChangeTime");
				}
				
			}
			 else {
				if (field == "points") {
					if ((!( nextPath ))) {
						this._points = global::haxe.lang.Runtime.toInt(((object) (((value))) ));
						if (( this.pointsChanged != default(System.Action<int>) )) {
							this.pointsChanged(this._points);
						}
						
					}
					 else  {
						throw new global::System.Exception("Invalid change dispatch: points");
					}
					
				}
				 else {
					// Restores the stack so the caller can try another handler.
					path.Push(field);
					return ((bool) (false) );
				}
				
			}
			
			return ((bool) (true) );
		}
		#endregion
		
		
		#region lastPointsChangeTime
		public event System.Action<double> lastPointsChangeTimeChanged;
		protected double _lastPointsChangeTime;
		
		public double lastPointsChangeTime {
			 get { return ((double) (this._get_lastPointsChangeTime()) ); }
		}
		
		protected double _get_lastPointsChangeTime() {
			return this._lastPointsChangeTime;
		}
		#endregion
	}
}
