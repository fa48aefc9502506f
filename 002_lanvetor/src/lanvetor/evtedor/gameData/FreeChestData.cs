/*
 * Wraps an optional regular sub-object, built as FreeChestData_regular. Dispatch either replaces
 * that object whole or forwards a deeper path into it.
 */
namespace lanvetor.evtedor.gameData {
	using global::System;
	using global::System.Collections.Generic;
	
	public class FreeChestData : global::lanvetor.IDispatcher {
		public    FreeChestData(object value) {
			// regular is optional: when the source lacks the field, _regular stays null until a
			// later Dispatch supplies it.
			if (global::haxe.root.Reflect.hasField(value, "regular")) {
				this._regular = new global::lanvetor.evtedor.gameData.FreeChestData_regular(global::haxe.lang.Runtime.getField(value, "regular", 42488412, true));
			}
			
		}
		
		
		public   global::lanvetor.evtedor.gameData.FreeChestData_regular regular {
			get {
				return this._get_regular();
			}
		}
		
		
		public   event global::System.Action<global::lanvetor.evtedor.gameData.FreeChestData_regular> regularChanged;
		
		
		protected   global::lanvetor.evtedor.gameData.FreeChestData_regular _regular;
		
		
		protected   global::lanvetor.evtedor.gameData.FreeChestData_regular _get_regular() {
			return this._regular;
		}
		
		
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string head = path.Pop();
			bool recursing = ( path.Count > 0 );
			if ((head == "regular")) {
				if ( ! ( recursing ) ) {
					// A null value clears regular, and any other value builds a fresh
					// FreeChestData_regular. Handlers attached to the old instance's events hear
					// nothing further, because later nested paths go to the new one.
					this._regular = ( ( value == null ) ? ( default(global::lanvetor.evtedor.gameData.FreeChestData_regular) ) : ( new global::lanvetor.evtedor.gameData.FreeChestData_regular(value) ) );
					if (( this.regularChanged != default(global::System.Action<global::lanvetor.evtedor.gameData.FreeChestData_regular>) )) {
						this.regularChanged(this._regular);
					}
					
				}
				 else {
					// With segments left, for example a stack holding "regular" on top of "idx",
					// the remaining stack goes to the current regular instance, which updates its
					// own field in place.
					this.regular.Dispatch(path, value);
				}
				
			}
			else {
				path.Push(head);
				return false;
			}
			
			return true;
		}
		
	}
}
