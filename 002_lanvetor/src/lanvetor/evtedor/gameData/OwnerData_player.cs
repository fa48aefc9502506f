/*
 * Holds a player-owner record that is built from a dynamic object and kept current by path-based
 * change messages. The constructor copies exp, name and rating only when the source has them,
 * leaving the others null. It always builds the resources dictionary, using cached function
 * objects for identity keys and int values. Dispatch takes a stack of field names with the current
 * field on top. With nothing beneath it, the value replaces that field and its Changed event
 * fires; a deeper path under resources is handed to the dictionary.
 */
using System;

namespace lanvetor.evtedor.gameData {
    public class OwnerData_player : global::lanvetor.IDispatcher {
        /// <summary>
        /// Nullable so that a field the source omitted, or that Dispatch cleared with null, stays
        /// apart from a real zero.
        /// </summary>
        protected int? _exp;
        protected string _name;
        protected int? _rating;
        /// <summary>
        /// When Dispatch gets a whole resources value, this is swapped for a new instance rather
        /// than edited in place; deeper paths go into this instance's own Dispatch.
        /// </summary>
        protected global::lanvetor.DispatchingDictionary<string, int, int?> _resources;
        
		/// <param name="value">
        /// Dynamic
        /// </param>
		/// <returns>
        /// OwnerData_player
        /// </returns>
		public OwnerData_player(object value) {
            lanvetor.evtedor.gameData.OwnerData_player __hx_this = this;
            // Each optional field is read only when the source has it, so an absent key leaves the
            // field null and no missing value is ever converted.
            bool hasexp = haxe.root.Reflect.hasField(value, "exp");
            if (hasexp) {
                __hx_this._exp = ((int?) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "exp", 5049501, true))) );
            }
            bool hasname = haxe.root.Reflect.hasField(value, "name");
            if (hasname) {
                __hx_this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
            }
            bool hasrating = haxe.root.Reflect.hasField(value, "rating");
            if (hasrating) {
                __hx_this._rating = ((int?) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "rating", 998913053, true))) );
            }
            // Both dictionary functions are cached in their class's static __hx_current. The first
            // construction creates them, and later ones reuse the same instances.
            lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun_0 f;
            if (( lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun_0.__hx_current != null )) {
                f = lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun_0.__hx_current;
            }
            else {
                f = new lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun_0();
                lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun_0.__hx_current = f;
            }
            System.Func<string, string> f1 = new System.Func<string, string>(f.Delegate);
            lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun f2;
            if (( lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun.__hx_current != null )) {
                f2 = lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun.__hx_current;
            }
            else {
                f2 = new lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun();
                lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun.__hx_current = f2;
            }
            // Unlike the scalar fields, resources is read with no hasField check. The dictionary
            // receives the identity key function, the toInt value function and whatever the source
            // holds under resources.
            __hx_this._resources = new global::lanvetor.DispatchingDictionary<string, int, int?>(f1, new System.Func<object, int>(f2.Delegate), global::haxe.lang.Runtime.getField(value, "resources", 967890917, true));
        }
        
		/// <summary>
		/// Raised with the new dictionary only when Dispatch replaces it whole; changes passed into
		/// the dictionary do not raise it.
		/// </summary>
		public event System.Action<global::lanvetor.DispatchingDictionary<string, int, int?>> resourcesChanged;
        
		public event System.Action<int?> ratingChanged;
        
		public event System.Action<string> nameChanged;
        
		public event System.Action<int?> expChanged;
        
		/// <returns>
        /// haxe.root.Null&lt;global::lanvetor.DispatchingDictionary&lt;string, int, haxe.root.Null&lt;int&gt;&gt;&gt;
        /// </returns>
		public global::lanvetor.DispatchingDictionary<string, int, int?> resources {
			get {
                return this._get_resources();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<int>
        /// </returns>
		public int? rating {
			get {
                return this._get_rating();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<string>
        /// </returns>
		public string name {
			get {
                return this._get_name();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<int>
        /// </returns>
		public int? exp {
			get {
                return this._get_exp();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<int>
        /// </returns>
		protected int? _get_exp() {
            return this._exp;
        }
        
		/// <returns>
        /// haxe.root.Null<string>
        /// </returns>
		protected string _get_name() {
            return this._name;
        }
        
		/// <returns>
        /// haxe.root.Null<int>
        /// </returns>
		protected int? _get_rating() {
            return this._rating;
        }
        
		/// <returns>
        /// haxe.root.Null&lt;global::lanvetor.DispatchingDictionary&lt;string, int, haxe.root.Null&lt;int&gt;&gt;&gt;
        /// </returns>
		protected global::lanvetor.DispatchingDictionary<string, int, int?> _get_resources() {
            return this._resources;
        }
        
		/// <param name="path">
        /// haxe.root.List&lt;string&gt;
        /// </param>
		/// <param name="value">
        /// Dynamic
        /// </param>
		/// <returns>
        /// bool
        /// </returns>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
            // Popping consumes this level's key, so deeper handlers see only the rest of the path.
            // An empty stack makes Pop throw InvalidOperationException.
            string key = path.Pop();
            // Despite its name, last is true when more keys remain below this one, meaning the
            // change is aimed inside the field. Example: a stack holding resources over one more
            // key pops resources and leaves a count of 1, so the change goes to the dictionary.
            bool last = path.Count > 0;
            switch (key){
			    case "exp":
            		{
            			// With no deeper path, the value replaces the field: null clears it and
            			// anything else goes through toInt. The event fires after the assignment,
            			// whether or not the value changed.
            			if (! ( last )) {
            				this._exp = ( value == null ) ? ((int?) (default(int?)) ) : ((int?) (global::haxe.lang.Runtime.toInt(value)) );
            				if (( this.expChanged != null )) {
            					this.expChanged(this._exp);
            				}
            			}
            			else {
            				// exp has no children, so a longer path cannot be applied and is
            				// rejected.
            				throw new global::System.Exception("Invalid change dispatch: exp");
            			}
            			
            			break;
            		}
			    
			    
			    case "name":
            		{
            			if (! ( last )) {
            				this._name = ( value == null ) ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value);
            				if (( this.nameChanged != null )) {
            					this.nameChanged(this._name);
            				}
            			}
            			else {
            				throw new global::System.Exception("Invalid change dispatch: name");
            			}
            			
            			break;
            		}
			    
			    
			    case "rating":
            		{
            			if (! ( last )) {
            				this._rating = ( value == null ) ? ((int?) (default(int?)) ) : ((int?) (global::haxe.lang.Runtime.toInt(value)) );
            				if (( this.ratingChanged != null )) {
            					this.ratingChanged(this._rating);
            				}
            			}
            			else {
            				throw new global::System.Exception("Invalid change dispatch: rating");
            			}
            			
            			break;
            		}
			    
			    
			    case "resources":
            		{
            			if (! ( last )) {
            				// A whole resources value rebuilds the dictionary with this class's
            				// own cached functions, which make the same identity-key and toInt
            				// conversions as the constructor's.
            				lanvetor.evtedor.gameData.OwnerData_player_Dispatch_711__Fun_0 f;
            				if (( lanvetor.evtedor.gameData.OwnerData_player_Dispatch_711__Fun_0.__hx_current != null )) {
            					f = lanvetor.evtedor.gameData.OwnerData_player_Dispatch_711__Fun_0.__hx_current;
            				}
            				else {
            					f = new lanvetor.evtedor.gameData.OwnerData_player_Dispatch_711__Fun_0();
            					lanvetor.evtedor.gameData.OwnerData_player_Dispatch_711__Fun_0.__hx_current = f;
            				}
            				System.Func<string, string> f1 = new System.Func<string, string>(f.Delegate);
            				lanvetor.evtedor.gameData.OwnerData_player_Dispatch_711__Fun f2;
            				if (( lanvetor.evtedor.gameData.OwnerData_player_Dispatch_711__Fun.__hx_current != null )) {
            					f2 = lanvetor.evtedor.gameData.OwnerData_player_Dispatch_711__Fun.__hx_current;
            				}
            				else {
            					f2 = new lanvetor.evtedor.gameData.OwnerData_player_Dispatch_711__Fun();
            					lanvetor.evtedor.gameData.OwnerData_player_Dispatch_711__Fun.__hx_current = f2;
            				}
            				this._resources = new global::lanvetor.DispatchingDictionary<string, int, int?>(f1, new System.Func<object, int>(f2.Delegate), value);
            				if (( this.resourcesChanged != null )) {
            					this.resourcesChanged(this._resources);
            				}
            			}
            			else {
            				// resources has already been popped, so the rest of the path is
            				// applied inside the existing dictionary. Its result is not used, and
            				// this branch still returns true.
            				this.resources.Dispatch(path, value);
            			}
            			
            			break;
            		}
			    
			    
			    default:
            		{
            			// An unknown key is pushed back so the stack is as the caller passed it,
            			// and false reports that nothing here handled it.
            			path.Push(key);
            			return false;
            		}
            }
            
            return true;
        }
    }
}
