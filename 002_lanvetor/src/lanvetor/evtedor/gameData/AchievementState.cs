/*
 * Holds one achievement's progress as mutable state that is updated by field path and announces
 * each change through a per-field event. The constructor takes the initial values from a raw
 * record, where count and lastCompleteLevel are required and the two reward fields are optional.
 * Later updates arrive through Dispatch, which consumes one path segment, writes the new value and
 * then raises the matching event with it.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class AchievementState : global::lanvetor.IDispatcher {
		/// <summary>
		/// Each event fires only after its field has been written, so a handler reading the
		/// property sees the new value.
		/// </summary>
		public event global::System.Action<int> countChanged;
		
		public event global::System.Action<int> lastCompleteLevelChanged;
		
		public event global::System.Action<double?> lastRewardTimeChanged;
		
		public event global::System.Action<int?> lastTakenRewardLevelChanged;
		
		public AchievementState(object value) {
			this._count = ((int)(global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)));
			this._lastCompleteLevel = ((int)(global::haxe.lang.Runtime.getField_f(value, "lastCompleteLevel", 1819102677, true)));
			// Missing reward fields leave the nullable values null.
			if (global::haxe.root.Reflect.hasField(value, "lastRewardTime")) {
				this._lastRewardTime = ((double?)(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "lastRewardTime", 110791954, true))));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "lastTakenRewardLevel")) {
				this._lastTakenRewardLevel = ((int?)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "lastTakenRewardLevel", 223822596, true))));
			}
			
		}
		
		
		protected int _count;
		
		public int count {
			get {
				return this._get_count();
			}
		}
		
		
		protected int _get_count() {
			return this._count;
		}
		
		
		protected int _lastCompleteLevel;
		
		public int lastCompleteLevel {
			get {
				return this._get_lastCompleteLevel();
			}
		}
		
		
		protected int _get_lastCompleteLevel() {
			return this._lastCompleteLevel;
		}
		
		
		protected double? _lastRewardTime;
		
		public double? lastRewardTime {
			get {
				return this._get_lastRewardTime();
			}
		}
		
		
		protected double? _get_lastRewardTime() {
			return this._lastRewardTime;
		}
		
		
		protected int? _lastTakenRewardLevel;
		
		public int? lastTakenRewardLevel {
			get {
				return this._get_lastTakenRewardLevel();
			}
		}
		
		
		protected int? _get_lastTakenRewardLevel() {
			return this._lastTakenRewardLevel;
		}
		
		
		/// <summary>
		/// Takes the top segment of the path. If it names a field here and nothing follows it, the
		/// field is set, its event is raised and true is returned. A field name followed by more
		/// segments throws, since these fields have no children. An unknown name is pushed back and
		/// false is returned. An empty stack makes Pop throw InvalidOperationException.
		/// </summary>
		virtual public bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string target = path.Pop();
			bool next = (path.Count > 0);
			switch (target) {
				case "count":
				{
					if ((next != true)) {
						this._count = global::haxe.lang.Runtime.toInt(value);
						if ((this.countChanged != null)) {
							this.countChanged(this._count);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: count");
					}
					
					break;
				}
				
				
				case "lastCompleteLevel":
				{
					if ((next != true)) {
						this._lastCompleteLevel = global::haxe.lang.Runtime.toInt(value);
						if ((this.lastCompleteLevelChanged != null)) {
							this.lastCompleteLevelChanged(this._lastCompleteLevel);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: lastCompleteLevel");
					}
					
					break;
				}
				
				
				case "lastRewardTime":
				{
					if ((next != true)) {
						// A null value clears the time to null instead of being converted.
						this._lastRewardTime = ((value == null)) ? default(double?) : ((double?)(global::haxe.lang.Runtime.toDouble(value)));
						if ((this.lastRewardTimeChanged != null)) {
							this.lastRewardTimeChanged(this._lastRewardTime);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: lastRewardTime");
					}
					
					break;
				}
				
				
				case "lastTakenRewardLevel":
				{
					if ((next != true)) {
						this._lastTakenRewardLevel = ((value == null)) ? default(int?) : ((int?)(global::haxe.lang.Runtime.toInt(value)));
						if ((this.lastTakenRewardLevelChanged != null)) {
							this.lastTakenRewardLevelChanged(this._lastTakenRewardLevel);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: lastTakenRewardLevel");
					}
					
					break;
				}
				
				
				default:
				{
					// Restoring the segment leaves the caller's path as it was before the call.
					path.Push(target);
					return false;
				}
				
			}
			
			return true;
		}
		
	}
	
}
