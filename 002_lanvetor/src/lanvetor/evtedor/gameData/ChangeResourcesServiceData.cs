/*
 * Holds a reason string and a resources dictionary read from a dynamic object, and applies later
 * changes addressed by a stack of field names. The constructor reads both fields and builds the
 * dictionary with converters that keep keys as strings and turn values into ints. Dispatch pops
 * the top segment. At the end of the path it replaces the field and raises the matching Changed
 * event. For resources with segments left, it forwards the rest of the path to the current
 * dictionary. Unrecognised segments are pushed back and reported with false.
 */
namespace lanvetor.evtedor.gameData {
	public class ChangeResourcesServiceData : global::lanvetor.IDispatcher {
		
		#region Methods
		public ChangeResourcesServiceData(object value) {
			unchecked {
				#line 899 "evtedor/gameData/ChangeResourcesServiceData.hx"
				// Whatever type the reason field holds is converted through Runtime.toString.
				this._reason = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "reason", 2090667972, true));
				#line 899 "evtedor/gameData/ChangeResourcesServiceData.hx"
				// Delegate.Combine with a null first operand returns the second delegate, so each
				// converter is one Delegate bound to a shared instance that is created on first
				// use. Keys pass through unchanged as strings and values go through Runtime.toInt.
				this._resources = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(((global::System.Func<string, string>) (global::System.Delegate.Combine(default(global::System.Func<string, string>), new global::System.Func<string, string>(( global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_new_711__Fun_0.__hx_current ?? ( global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_new_711__Fun_0() ) ).Delegate)) )), ((global::System.Func<object, int>) (global::System.Delegate.Combine(default(global::System.Func<object, int>), new global::System.Func<object, int>(( global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_new_711__Fun.__hx_current ?? ( global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_new_711__Fun() ) ).Delegate)) )), global::haxe.lang.Runtime.getField(value, "resources", 967890917, true));
			}
		}
		#endregion
		
		
		#region Methods
		protected string _get_reason() {
			unchecked {
				#line 901 "evtedor/gameData/ChangeResourcesServiceData.hx"
				return this._reason;
			}
		}
		#endregion
		
		
		#region Methods
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_resources() {
			unchecked {
				#line 903 "evtedor/gameData/ChangeResourcesServiceData.hx"
				return this._resources;
			}
		}
		#endregion
		
		
		#region Methods
		/// <summary>
		/// The top of path must name a field of this object, and Stack.Pop throws
		/// InvalidOperationException on an empty stack. Returns true when the segment was handled
		/// here, and false otherwise with the stack restored.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
				string t = path.Pop();
				#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
				// True when segments remain below t. For example, a stack with "resources" on top
				// and "gold" beneath leaves one segment after the pop, so this is true and the
				// change goes to the dictionary.
				bool tIsEmpty = ( path.Count > 0 );
				#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
				switch (t) {
					case "reason":
					{
						#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
						// Reason is a scalar, so it accepts a value only as the last segment; a
						// deeper path throws instead.
						if ( ! ( tIsEmpty ) ) {
							#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
							// The field is assigned before the event fires, so handlers reading
							// the reason property already see the new value.
							this._reason = global::haxe.lang.Runtime.toString(value);
							#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
							if (( this.reasonChanged != default(global::System.Action<string>) )) {
								#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
								this.reasonChanged(this._reason);
							}
							
						}
						else {
							#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
							
							#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
							throw new global::System.Exception("Invalid change dispatch: reason");
						}
						
						
						#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
						break;
					}
					
					
					case "resources":
					{
						#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
						if ( ! ( tIsEmpty ) ) {
							#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
							// This replaces the whole dictionary. A fresh instance is built from
							// value with converters equal in effect to the constructor's, so
							// anyone holding the old instance keeps the old data.
							this._resources = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(((global::System.Func<string, string>) (global::System.Delegate.Combine(default(global::System.Func<string, string>), new global::System.Func<string, string>(( global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_Dispatch_711__Fun_0.__hx_current ?? ( global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_Dispatch_711__Fun_0() ) ).Delegate)) )), ((global::System.Func<object, int>) (global::System.Delegate.Combine(default(global::System.Func<object, int>), new global::System.Func<object, int>(( global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_Dispatch_711__Fun.__hx_current ?? ( global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_Dispatch_711__Fun() ) ).Delegate)) )), value);
							#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
							// Subscribers receive the new dictionary instance, not the old one.
							if (( this.resourcesChanged != default(global::System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>) )) {
								#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
								this.resourcesChanged(this._resources);
							}
							
						}
						else {
							#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
							
							#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
							// Nested changes go to the existing dictionary with the remaining
							// path. Its result is not used and resourcesChanged does not fire, so
							// this method still returns true.
							this.resources.Dispatch(path, value);
						}
						
						
						#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
						break;
					}
					
					
					default:
					{
						#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
						// Restoring the popped segment lets a caller or an overriding subclass
						// retry the same path after the false result.
						path.Push(t);
						#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
						return false;
					}
					
				}
				
				#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
				return true;
			}
		}
		#endregion
		
		
		#region Properties
		#region Events
		/// <summary>
		/// Raised only by Dispatch after the field is replaced; the constructor and nested
		/// dictionary dispatches do not raise these events.
		/// </summary>
		public event global::System.Action<string> reasonChanged;
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> resourcesChanged;
		#endregion
		
		
		#region Accessors using getter methods
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> resources {
			get {
				#line 903 "evtedor/gameData/ChangeResourcesServiceData.hx"
				return this._get_resources();
			}
			
		}
		
		
		public string reason {
			get {
				#line 901 "evtedor/gameData/ChangeResourcesServiceData.hx"
				return this._get_reason();
			}
			
		}
		
		#endregion
		#endregion
		
		
		#region Fields
		/// <summary>
		/// Written only by the constructor and Dispatch; readers go through the reason and
		/// resources properties.
		/// </summary>
		protected string _reason;
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _resources;
		#endregion
	}
}
