/*
 * Holds four values: optional claimCount and totalCount, and required idx and time. They are
 * filled from a dynamic object and later updated one field at a time through Dispatch. Each
 * successful update writes the backing field first and then raises that field's Changed event with
 * the new value. All four fields are leaves, so a path continuing below any of them throws, and an
 * unrecognised name is pushed back with a false result.
 */
namespace lanvetor.evtedor.gameData {
	using global::System;
	using global::System.Collections.Generic;
	
	public class FreeChestData_regular : global::lanvetor.IDispatcher {
		public    FreeChestData_regular(object value) {
			// The two counts are read only when present, so a missing count reads as null rather
			// than zero.
			if (global::haxe.root.Reflect.hasField(value, "claimCount")) {
				this._claimCount = ( (global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "claimCount", 126264243, true))) );
			}
			
			// idx and time are read without a presence check, unlike the two counts.
			this._idx = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "idx", 5243965, true));
			this._time = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "time", 1291635725, true));
			if (global::haxe.root.Reflect.hasField(value, "totalCount")) {
				this._totalCount = ( (global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "totalCount", 1359231595, true))) );
			}
			
		}
		
		
		public   global::System.Nullable<int> claimCount {
			get {
				return this._get_claimCount();
			}
		}
		
		
		public   int idx {
			get {
				return this._get_idx();
			}
		}
		
		
		public   double time {
			get {
				return this._get_time();
			}
		}
		
		
		public   global::System.Nullable<int> totalCount {
			get {
				return this._get_totalCount();
			}
		}
		
		
		public   event global::System.Action<global::System.Nullable<int>> claimCountChanged;
		
		
		public   event global::System.Action<int> idxChanged;
		
		
		public   event global::System.Action<double> timeChanged;
		
		
		public   event global::System.Action<global::System.Nullable<int>> totalCountChanged;
		
		
		protected   global::System.Nullable<int> _claimCount;
		
		protected   int _idx;
		
		protected   double _time;
		
		protected   global::System.Nullable<int> _totalCount;
		
		
		protected   global::System.Nullable<int> _get_claimCount() {
			return this._claimCount;
		}
		
		
		protected   int _get_idx() {
			return this._idx;
		}
		
		
		protected   double _get_time() {
			return this._time;
		}
		
		
		protected   global::System.Nullable<int> _get_totalCount() {
			return this._totalCount;
		}
		
		
		/// <summary>
		/// The popped top segment selects the field, and every field here accepts only a
		/// one-segment path.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string head = path.Pop();
			bool recursing = ( path.Count > 0 );
			if ((head == "claimCount")) {
				if ( ! ( recursing ) ) {
					// Sending null clears claimCount instead of converting it, so
					// claimCountChanged receives an empty Nullable<int>.
					this._claimCount = ( ( value == null ) ? ( default(global::System.Nullable<int>) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ) );
					if (( this.claimCountChanged != default(global::System.Action<global::System.Nullable<int>>) )) {
						this.claimCountChanged(this._claimCount);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: claimCount");
				}
				
			}
			else if ((head == "idx")) {
				if ( ! ( recursing ) ) {
					// idx has no null branch; the value is converted with Runtime.toInt in every
					// case.
					this._idx = global::haxe.lang.Runtime.toInt(value);
					if (( this.idxChanged != default(global::System.Action<int>) )) {
						this.idxChanged(this._idx);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: idx");
				}
				
			}
			else if ((head == "time")) {
				if ( ! ( recursing ) ) {
					this._time = global::haxe.lang.Runtime.toDouble(value);
					if (( this.timeChanged != default(global::System.Action<double>) )) {
						this.timeChanged(this._time);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: time");
				}
				
			}
			else if ((head == "totalCount")) {
				if ( ! ( recursing ) ) {
					// As with claimCount, null clears the count and any other value goes through
					// Runtime.toInt.
					this._totalCount = ( ( value == null ) ? ( default(global::System.Nullable<int>) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ) );
					if (( this.totalCountChanged != default(global::System.Action<global::System.Nullable<int>>) )) {
						this.totalCountChanged(this._totalCount);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: totalCount");
				}
				
			}
			else {
				// Restoring the popped name lets a caller that sees false examine the same path
				// again.
				path.Push(head);
				return false;
			}
			
			return true;
		}
		
	}
}
