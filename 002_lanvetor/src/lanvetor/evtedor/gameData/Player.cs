/*
 * Holds a player's profile that is built from a dynamic object and kept current by path-based
 * change messages. Nine fields are optional and stay null when the source lacks them. energy is a
 * plain int read without a presence check, and resources is always built as a dictionary with
 * cached identity-key and toInt-value function objects. Dispatch pops the top key of a string
 * stack: with no keys left it replaces that field and raises its Changed event, while a longer
 * path goes into the resources dictionary and throws for any other field. Unknown keys are pushed
 * back and reported with false.
 */
using System;

namespace lanvetor.evtedor.gameData {
    public class Player : global::lanvetor.IDispatcher {
        protected int? _clanDonateExp;
        /// <summary>
        /// This is the only non-nullable scalar field. It has no absent state, so the constructor
        /// always assigns it and Dispatch always sets it through toInt.
        /// </summary>
        protected int _energy;
        protected int? _exp;
        /// <summary>
        /// bool? keeps three states: true, false, and null for a flag the source omitted or a
        /// dispatch cleared.
        /// </summary>
        protected bool? _isAdmin;
        protected bool? _isNameDefined;
        protected string _name;
        /// <summary>
        /// npcRating and rating are separate nullable ints, each with its own key, event and
        /// Dispatch case.
        /// </summary>
        protected int? _npcRating;
        protected int? _rating;
        protected string _region;
        protected int? _renamesCount;
        /// <summary>
        /// Swapped for a new instance when Dispatch receives a whole resources value; deeper paths
        /// update this instance through its own Dispatch.
        /// </summary>
        protected global::lanvetor.DispatchingDictionary<string, int, int?> _resources;
        
		/// <param name="value">
        /// Dynamic
        /// </param>
		/// <returns>
        /// Player
        /// </returns>
		public Player(object value) {
            lanvetor.evtedor.gameData.Player __hx_this = this;
            // Every optional field follows the same pattern: hasField first, then getField and
            // conversion, so a missing key never reaches toInt, toBool or toString.
            bool hasclanDonateExp = haxe.root.Reflect.hasField(value, "clanDonateExp");
            if (hasclanDonateExp) {
                // The int? cast wraps toInt's result, so a present key always yields a non-null
                // value here.
                __hx_this._clanDonateExp = ((int?) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "clanDonateExp", 868347832, true))) );
            }
            // energy skips the hasField check and reads a numeric value through getField_f. The
            // int cast drops any fraction toward zero, so 12.9 becomes 12.
            __hx_this._energy = ((int) (global::haxe.lang.Runtime.getField_f(value, "energy", 2067310792, true)) );
            bool hasexp = haxe.root.Reflect.hasField(value, "exp");
            if (hasexp) {
                __hx_this._exp = ((int?) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "exp", 5049501, true))) );
            }
            bool hasisAdmin = haxe.root.Reflect.hasField(value, "isAdmin");
            if (hasisAdmin) {
                // toBool converts the dynamic value, so isAdmin becomes non-null only when the key
                // exists.
                __hx_this._isAdmin = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "isAdmin", 953176133, true))) );
            }
            bool hasisNameDefined = haxe.root.Reflect.hasField(value, "isNameDefined");
            if (hasisNameDefined) {
                __hx_this._isNameDefined = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "isNameDefined", 351792372, true))) );
            }
            bool hasname = haxe.root.Reflect.hasField(value, "name");
            if (hasname) {
                __hx_this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
            }
            bool hasnpcRating = haxe.root.Reflect.hasField(value, "npcRating");
            if (hasnpcRating) {
                __hx_this._npcRating = ((int?) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "npcRating", 783851742, true))) );
            }
            bool hasrating = haxe.root.Reflect.hasField(value, "rating");
            if (hasrating) {
                __hx_this._rating = ((int?) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "rating", 998913053, true))) );
            }
            bool hasregion = haxe.root.Reflect.hasField(value, "region");
            if (hasregion) {
                __hx_this._region = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "region", 9224436, true));
            }
            bool hasrenamesCount = haxe.root.Reflect.hasField(value, "renamesCount");
            if (hasrenamesCount) {
                __hx_this._renamesCount = ((int?) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "renamesCount", 1199903066, true))) );
            }
            // Both dictionary functions are created on first use and cached in their class's
            // static __hx_current; later Player constructions reuse them.
            lanvetor.evtedor.gameData.Player_new_711__Fun_0 f;
            if (( lanvetor.evtedor.gameData.Player_new_711__Fun_0.__hx_current != null )) {
                f = lanvetor.evtedor.gameData.Player_new_711__Fun_0.__hx_current;
            }
            else {
                f = new lanvetor.evtedor.gameData.Player_new_711__Fun_0();
                lanvetor.evtedor.gameData.Player_new_711__Fun_0.__hx_current = f;
            }
            System.Func<string, string> f1 = new System.Func<string, string>(f.Delegate);
            lanvetor.evtedor.gameData.Player_new_711__Fun f2;
            if (( lanvetor.evtedor.gameData.Player_new_711__Fun.__hx_current != null )) {
                f2 = lanvetor.evtedor.gameData.Player_new_711__Fun.__hx_current;
            }
            else {
                f2 = new lanvetor.evtedor.gameData.Player_new_711__Fun();
                lanvetor.evtedor.gameData.Player_new_711__Fun.__hx_current = f2;
            }
            // Unlike the fields above, resources is read with no hasField check. The dictionary
            // receives the identity key function, the toInt value function and the raw resources
            // value.
            __hx_this._resources = new global::lanvetor.DispatchingDictionary<string, int, int?>(f1, new System.Func<object, int>(f2.Delegate), global::haxe.lang.Runtime.getField(value, "resources", 967890917, true));
        }
        
		/// <summary>
		/// Raised with the new dictionary only when Dispatch replaces it whole.
		/// </summary>
		public event System.Action<global::lanvetor.DispatchingDictionary<string, int, int?>> resourcesChanged;
        
		public event System.Action<int?> renamesCountChanged;
        
		public event System.Action<string> regionChanged;
        
		public event System.Action<int?> ratingChanged;
        
		public event System.Action<int?> npcRatingChanged;
        
		public event System.Action<string> nameChanged;
        
		public event System.Action<bool?> isNameDefinedChanged;
        
		public event System.Action<bool?> isAdminChanged;
        
		public event System.Action<int?> expChanged;
        
		/// <summary>
		/// Carries a plain int, unlike the other scalar events, because energy cannot be null.
		/// </summary>
		public event System.Action<int> energyChanged;
        
		public event System.Action<int?> clanDonateExpChanged;
        
		/// <returns>
        /// haxe.root.Null&lt;global::lanvetor.DispatchingDictionary&lt;string, int, haxe.root.Null&lt;int&gt;&gt;&gt;
        /// </returns>
		public global::lanvetor.DispatchingDictionary<string, int, int?> resources {
			// Every public property forwards to a protected _get_ method that returns the stored
			// field and has no setter. Within this class, fields change only in the constructor
			// and in Dispatch.
			get {
                return this._get_resources();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<int>
        /// </returns>
		public int? renamesCount {
			get {
                return this._get_renamesCount();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<string>
        /// </returns>
		public string region {
			get {
                return this._get_region();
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
        /// haxe.root.Null<int>
        /// </returns>
		public int? npcRating {
			get {
                return this._get_npcRating();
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
        /// haxe.root.Null<Bool>
        /// </returns>
		public bool? isNameDefined {
			get {
                return this._get_isNameDefined();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<Bool>
        /// </returns>
		public bool? isAdmin {
			get {
                return this._get_isAdmin();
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
        /// int
        /// </returns>
		public int energy {
			get {
                // Never null, because energy is stored as a plain int.
                return this._get_energy();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<int>
        /// </returns>
		public int? clanDonateExp {
			get {
                return this._get_clanDonateExp();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<int>
        /// </returns>
		protected int? _get_clanDonateExp() {
            return this._clanDonateExp;
        }
        
		/// <returns>
        /// int
        /// </returns>
		protected int _get_energy() {
            return this._energy;
        }
        
		/// <returns>
        /// haxe.root.Null<int>
        /// </returns>
		protected int? _get_exp() {
            return this._exp;
        }
        
		/// <returns>
        /// haxe.root.Null<Bool>
        /// </returns>
		protected bool? _get_isAdmin() {
            return this._isAdmin;
        }
        
		/// <returns>
        /// haxe.root.Null<Bool>
        /// </returns>
		protected bool? _get_isNameDefined() {
            return this._isNameDefined;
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
		protected int? _get_npcRating() {
            return this._npcRating;
        }
        
		/// <returns>
        /// haxe.root.Null<int>
        /// </returns>
		protected int? _get_rating() {
            return this._rating;
        }
        
		/// <returns>
        /// haxe.root.Null<string>
        /// </returns>
		protected string _get_region() {
            return this._region;
        }
        
		/// <returns>
        /// haxe.root.Null<int>
        /// </returns>
		protected int? _get_renamesCount() {
            return this._renamesCount;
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
            // The key for this level is popped first, so an empty stack makes Pop throw
            // InvalidOperationException before any field is touched.
            string key = path.Pop();
            // last is true when more keys remain below the popped one. Example: a stack with
            // rating on top and nothing beneath pops rating and leaves a count of 0. last is then
            // false, and rating itself is replaced.
            bool last = path.Count > 0;
            switch (key){
			    case "clanDonateExp":
            		{
            			// With no deeper path, the value replaces the field, and null clears it.
            			// The event then fires with the stored value, even if it did not change.
            			if (! ( last )) {
            				this._clanDonateExp = ( value == null ) ? ((int?) (default(int?)) ) : ((int?) (global::haxe.lang.Runtime.toInt(value)) );
            				if (( this.clanDonateExpChanged != null )) {
            					this.clanDonateExpChanged(this._clanDonateExp);
            				}
            			}
            			else {
            				// Scalar fields have no children, so any path reaching below them is
            				// rejected with an exception rather than ignored.
            				throw new global::System.Exception("Invalid change dispatch: clanDonateExp");
            			}
            			
            			break;
            		}
			    
			    
			    case "energy":
            		{
            			if (! ( last )) {
            				// Unlike the nullable fields, there is no null branch here: the value
            				// always goes through toInt, because energy has no null state.
            				this._energy = global::haxe.lang.Runtime.toInt(value);
            				if (( this.energyChanged != null )) {
            					this.energyChanged(this._energy);
            				}
            			}
            			else {
            				throw new global::System.Exception("Invalid change dispatch: energy");
            			}
            			
            			break;
            		}
			    
			    
			    case "exp":
            		{
            			if (! ( last )) {
            				this._exp = ( value == null ) ? ((int?) (default(int?)) ) : ((int?) (global::haxe.lang.Runtime.toInt(value)) );
            				if (( this.expChanged != null )) {
            					this.expChanged(this._exp);
            				}
            			}
            			else {
            				throw new global::System.Exception("Invalid change dispatch: exp");
            			}
            			
            			break;
            		}
			    
			    
			    case "isAdmin":
            		{
            			if (! ( last )) {
            				// A null value clears the flag, and anything else is converted by
            				// toBool, so the event can see true, false or null.
            				this._isAdmin = ( value == null ) ? ((bool?) (default(bool?)) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value)) );
            				if (( this.isAdminChanged != null )) {
            					this.isAdminChanged(this._isAdmin);
            				}
            			}
            			else {
            				throw new global::System.Exception("Invalid change dispatch: isAdmin");
            			}
            			
            			break;
            		}
			    
			    
			    case "isNameDefined":
            		{
            			if (! ( last )) {
            				this._isNameDefined = ( value == null ) ? ((bool?) (default(bool?)) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value)) );
            				if (( this.isNameDefinedChanged != null )) {
            					this.isNameDefinedChanged(this._isNameDefined);
            				}
            			}
            			else {
            				throw new global::System.Exception("Invalid change dispatch: isNameDefined");
            			}
            			
            			break;
            		}
			    
			    
			    case "name":
            		{
            			if (! ( last )) {
            				// Null is stored as null; any other value goes through toString.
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
			    
			    
			    case "npcRating":
            		{
            			if (! ( last )) {
            				this._npcRating = ( value == null ) ? ((int?) (default(int?)) ) : ((int?) (global::haxe.lang.Runtime.toInt(value)) );
            				if (( this.npcRatingChanged != null )) {
            					this.npcRatingChanged(this._npcRating);
            				}
            			}
            			else {
            				throw new global::System.Exception("Invalid change dispatch: npcRating");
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
			    
			    
			    case "region":
            		{
            			if (! ( last )) {
            				// region follows the same rule as name: null stays null, and other
            				// values go through toString.
            				this._region = ( value == null ) ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value);
            				if (( this.regionChanged != null )) {
            					this.regionChanged(this._region);
            				}
            			}
            			else {
            				throw new global::System.Exception("Invalid change dispatch: region");
            			}
            			
            			break;
            		}
			    
			    
			    case "renamesCount":
            		{
            			if (! ( last )) {
            				// renamesCount follows the same nullable-int path: null clears it, and
            				// any other value is converted by toInt before the event fires.
            				this._renamesCount = ( value == null ) ? ((int?) (default(int?)) ) : ((int?) (global::haxe.lang.Runtime.toInt(value)) );
            				if (( this.renamesCountChanged != null )) {
            					this.renamesCountChanged(this._renamesCount);
            				}
            			}
            			else {
            				throw new global::System.Exception("Invalid change dispatch: renamesCount");
            			}
            			
            			break;
            		}
			    
			    
			    case "resources":
            		{
            			if (! ( last )) {
            				// A whole resources value rebuilds the dictionary with this class's
            				// own cached functions, which make the same identity-key and
            				// toInt-value conversions as the constructor's. Subscribers receive
            				// the new instance.
            				lanvetor.evtedor.gameData.Player_Dispatch_711__Fun_0 f;
            				if (( lanvetor.evtedor.gameData.Player_Dispatch_711__Fun_0.__hx_current != null )) {
            					f = lanvetor.evtedor.gameData.Player_Dispatch_711__Fun_0.__hx_current;
            				}
            				else {
            					f = new lanvetor.evtedor.gameData.Player_Dispatch_711__Fun_0();
            					lanvetor.evtedor.gameData.Player_Dispatch_711__Fun_0.__hx_current = f;
            				}
            				System.Func<string, string> f1 = new System.Func<string, string>(f.Delegate);
            				lanvetor.evtedor.gameData.Player_Dispatch_711__Fun f2;
            				if (( lanvetor.evtedor.gameData.Player_Dispatch_711__Fun.__hx_current != null )) {
            					f2 = lanvetor.evtedor.gameData.Player_Dispatch_711__Fun.__hx_current;
            				}
            				else {
            					f2 = new lanvetor.evtedor.gameData.Player_Dispatch_711__Fun();
            					lanvetor.evtedor.gameData.Player_Dispatch_711__Fun.__hx_current = f2;
            				}
            				this._resources = new global::lanvetor.DispatchingDictionary<string, int, int?>(f1, new System.Func<object, int>(f2.Delegate), value);
            				if (( this.resourcesChanged != null )) {
            					this.resourcesChanged(this._resources);
            				}
            			}
            			else {
            				// resources has already been popped, so the rest of the path is
            				// applied inside the current dictionary. Its result is not checked,
            				// Dispatch reports true, and resourcesChanged is not raised.
            				this.resources.Dispatch(path, value);
            			}
            			
            			break;
            		}
			    
			    
			    default:
            		{
            			// An unrecognised key is pushed back so the caller's stack is as it was,
            			// and false tells the caller the path was not handled here.
            			path.Push(key);
            			return false;
            		}
            }
            
            // Reached for every matched key, including the branch that forwards into the
            // dictionary.
            return true;
        }
    }
}
