/*
 * Extends ProductSaleCachedData with gemDuration and an optional gemEndTime; the base constructor
 * reads its own fields first. Dispatch offers each path to the base class before anything else.
 * Only when the base returns false, having pushed its popped name back, does this class pop that
 * same name and check its own two fields.
 */
namespace lanvetor.evtedor.gameData {
	using global::System;
	using global::System.Collections.Generic;
	
	public class GemSaleCachedData : global::lanvetor.evtedor.gameData.ProductSaleCachedData, global::lanvetor.IDispatcher {
		public    GemSaleCachedData(object value) : base(value) {
			this._gemDuration = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "gemDuration", 1978135299, true));
			// gemEndTime is read only when present and otherwise stays null.
			if (global::haxe.root.Reflect.hasField(value, "gemEndTime")) {
				this._gemEndTime = ( (global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "gemEndTime", 1847717049, true))) );
			}
			
		}
		
		
		public   double gemDuration {
			get {
				return this._get_gemDuration();
			}
		}
		
		
		public   global::System.Nullable<double> gemEndTime {
			get {
				return this._get_gemEndTime();
			}
		}
		
		
		public   event global::System.Action<double> gemDurationChanged;
		
		
		public   event global::System.Action<global::System.Nullable<double>> gemEndTimeChanged;
		
		
		protected   double _gemDuration;
		
		protected   global::System.Nullable<double> _gemEndTime;
		
		
		protected   double _get_gemDuration() {
			return this._gemDuration;
		}
		
		
		protected   global::System.Nullable<double> _get_gemEndTime() {
			return this._gemEndTime;
		}
		
		
		public  override bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// Base fields take priority, so a name handled by ProductSaleCachedData never reaches
			// the checks below. The base pushes its name back when it returns false, which keeps
			// the stack intact for the Pop that follows.
			if (base.Dispatch(path, value)) {
				return true;
			}
			
			string head = path.Pop();
			bool recursing = ( path.Count > 0 );
			if ((head == "gemDuration")) {
				if ( ! ( recursing ) ) {
					this._gemDuration = global::haxe.lang.Runtime.toDouble(value);
					if (( this.gemDurationChanged != default(global::System.Action<double>) )) {
						this.gemDurationChanged(this._gemDuration);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: gemDuration");
				}
				
			}
			else if ((head == "gemEndTime")) {
				if ( ! ( recursing ) ) {
					this._gemEndTime = ( ( value == null ) ? ( default(global::System.Nullable<double>) ) : ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(value)) ) );
					if (( this.gemEndTimeChanged != default(global::System.Action<global::System.Nullable<double>>) )) {
						this.gemEndTimeChanged(this._gemEndTime);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: gemEndTime");
				}
				
			}
			else {
				// Pushing the name back means a false result from here leaves the caller's stack
				// as it was.
				path.Push(head);
				return false;
			}
			
			return true;
		}
		
	}
}
