/*
 * Keeps a dictionary of ChestSaleDef entries keyed by string, built from the values field of a
 * dynamic object, and applies changes sent as a stack of field names. Dispatch handles a single
 * field, values. At the end of the path it rebuilds the dictionary from the new data and raises
 * valuesChanged. With segments left, it passes the remaining path to the existing dictionary. Any
 * other top segment is pushed back and reported as false, so callers can try elsewhere.
 */
namespace lanvetor.evtedor.gameData {
	public class ChestSaleCachedData : global::lanvetor.IDispatcher {
		
		#region Methods
		public ChestSaleCachedData(object value) {
			unchecked {
				#line 1239 "evtedor/gameData/ChestSaleCachedData.hx"
				// Each converter is a single delegate bound to a shared instance created on first
				// use, because Delegate.Combine with a null first operand returns the second
				// delegate. Keys stay strings and each raw value becomes a new ChestSaleDef.
				this._values = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.defData.ChestSaleDef, global::lanvetor.evtedor.defData.ChestSaleDef>(((global::System.Func<string, string>) (global::System.Delegate.Combine(default(global::System.Func<string, string>), new global::System.Func<string, string>(( global::lanvetor.evtedor.gameData.ChestSaleCachedData_new_711__Fun_0.__hx_current ?? ( global::lanvetor.evtedor.gameData.ChestSaleCachedData_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ChestSaleCachedData_new_711__Fun_0() ) ).Delegate)) )), ((global::System.Func<object, global::lanvetor.evtedor.defData.ChestSaleDef>) (global::System.Delegate.Combine(default(global::System.Func<object, global::lanvetor.evtedor.defData.ChestSaleDef>), new global::System.Func<object, global::lanvetor.evtedor.defData.ChestSaleDef>(( global::lanvetor.evtedor.gameData.ChestSaleCachedData_new_711__Fun.__hx_current ?? ( global::lanvetor.evtedor.gameData.ChestSaleCachedData_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ChestSaleCachedData_new_711__Fun() ) ).Delegate)) )), global::haxe.lang.Runtime.getField(value, "values", 1337394146, true));
			}
		}
		#endregion
		
		
		#region Methods
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.defData.ChestSaleDef, global::lanvetor.evtedor.defData.ChestSaleDef> _get_values() {
			unchecked {
				#line 1241 "evtedor/gameData/ChestSaleCachedData.hx"
				return this._values;
			}
		}
		#endregion
		
		
		#region Methods
		/// <summary>
		/// Stack.Pop throws InvalidOperationException when path is empty, so at least one segment
		/// is required. A true result means this object consumed the top segment.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
				string t = path.Pop();
				#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
				// True while segments remain after t. For a stack with "values" on top and a sale
				// id beneath, this is true, so the change is routed into the dictionary instead of
				// replacing it.
				bool tIsEmpty = ( path.Count > 0 );
				#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
				if (( t == "values" )) {
					#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
					if ( ! ( tIsEmpty ) ) {
						#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
						// This replaces everything. A new dictionary is built from value, so every
						// ChestSaleDef is recreated and references to the old instance are no
						// longer updated.
						this._values = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.defData.ChestSaleDef, global::lanvetor.evtedor.defData.ChestSaleDef>(((global::System.Func<string, string>) (global::System.Delegate.Combine(default(global::System.Func<string, string>), new global::System.Func<string, string>(( global::lanvetor.evtedor.gameData.ChestSaleCachedData_Dispatch_711__Fun_0.__hx_current ?? ( global::lanvetor.evtedor.gameData.ChestSaleCachedData_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ChestSaleCachedData_Dispatch_711__Fun_0() ) ).Delegate)) )), ((global::System.Func<object, global::lanvetor.evtedor.defData.ChestSaleDef>) (global::System.Delegate.Combine(default(global::System.Func<object, global::lanvetor.evtedor.defData.ChestSaleDef>), new global::System.Func<object, global::lanvetor.evtedor.defData.ChestSaleDef>(( global::lanvetor.evtedor.gameData.ChestSaleCachedData_Dispatch_711__Fun.__hx_current ?? ( global::lanvetor.evtedor.gameData.ChestSaleCachedData_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ChestSaleCachedData_Dispatch_711__Fun() ) ).Delegate)) )), value);
						#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
						// Handlers receive the freshly built dictionary.
						if (( this.valuesChanged != default(global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.defData.ChestSaleDef, global::lanvetor.evtedor.defData.ChestSaleDef>>) )) {
							#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
							this.valuesChanged(this._values);
						}
						
					}
					else {
						#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
						
						#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
						// Nested changes are forwarded with the remaining path. The dictionary's
						// own result is ignored, valuesChanged is not raised, and the method still
						// returns true.
						this.values.Dispatch(path, value);
					}
					
				}
				else {
					#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
					
					#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
					// The popped segment is put back so the stack is unchanged when false is
					// returned.
					path.Push(t);
					#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
					return false;
				}
				
				
				#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
				return true;
			}
		}
		#endregion
		
		
		#region Properties
		#region Events
		/// <summary>
		/// Fires only when Dispatch replaces the whole dictionary, not for changes inside it.
		/// </summary>
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.defData.ChestSaleDef, global::lanvetor.evtedor.defData.ChestSaleDef>> valuesChanged;
		#endregion
		
		
		#region Accessors using getter methods
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.defData.ChestSaleDef, global::lanvetor.evtedor.defData.ChestSaleDef> values {
			get {
				#line 1241 "evtedor/gameData/ChestSaleCachedData.hx"
				return this._get_values();
			}
			
		}
		
		#endregion
		#endregion
		
		
		#region Fields
		/// <summary>
		/// Assigned by the constructor and by full replacements in Dispatch.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.defData.ChestSaleDef, global::lanvetor.evtedor.defData.ChestSaleDef> _values;
		#endregion
	}
}
