/*
 * Holds skin state read from a dynamic object: an optional bonus name, an optional list of newly
 * available skins, and a string-to-int progress collection. The constructor checks for the two
 * optional fields and copies the skin list into a fresh string array. Dispatch pops one path
 * segment. It replaces a field and raises its Changed event, or forwards deeper paths into the
 * skinsProgress collection. The helper function classes below give the progress collection its key
 * and value converters, one pair for the constructor and a matching pair for Dispatch.
 */
namespace lanvetor.evtedor.gameData {
    using global::System;

    public class BaseSkinData : IDispatcher {
        /// <summary>
        /// Stays null when the source has no activeSkinBonus field.
        /// </summary>
        protected string _activeSkinBonus;

        /// <summary>
        /// Stays null when newAvailableSkins is absent, and Dispatch sets it to null when it
        /// receives a null value.
        /// </summary>
        protected string[] _newAvailableSkins;

        protected DispatchingDictionary<string, int, System.Nullable<int>> _skinsProgress;
        public BaseSkinData(object value) {
            if (global::haxe.root.Reflect.hasField(value, "activeSkinBonus")) {
                this._activeSkinBonus = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "activeSkinBonus", 856772668, true));
            }
            
            if (global::haxe.root.Reflect.hasField(value, "newAvailableSkins")) {
                // The Haxe array is copied into a new string[] from the last index down. With
                // length 3, len-- > 0 tests 3, 2 and 1 and writes indices 2, 1 and 0, then stops
                // when it tests 0.
                global::haxe.root.Array tmp = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "newAvailableSkins", 1708319053, true)) );
                int len = tmp.length;
                string[] skins = new string[len];
                while ((len-- > 0)) {
                    skins[len] = haxe.lang.Runtime.toString(tmp.__get(len));
                }
                
                this._newAvailableSkins = skins;
            }
            
            // skinsProgress is read without a presence check; keys stay the strings they arrived
            // as and values are converted to int.
            this._skinsProgress = new DispatchingDictionary<string, int, System.Nullable<int>>(((global::System.Func<string, string>) ((BaseSkinData_new_711__Fun_0.__hx_current ?? (BaseSkinData_new_711__Fun_0.__hx_current = new BaseSkinData_new_711__Fun_0())).Delegate) ), ((global::System.Func<object, int>) ((BaseSkinData_new_711__Fun.__hx_current ?? (BaseSkinData_new_711__Fun.__hx_current = new BaseSkinData_new_711__Fun())).Delegate) ), haxe.lang.Runtime.getField(value, "skinsProgress", 1845727523, true));
        }
        public event System.Action<DispatchingDictionary<string, int, System.Nullable<int>>> skinsProgressChanged;
                public event System.Action<string[]> newAvailableSkinsChanged;
                public event System.Action<string> activeSkinBonusChanged;
        public DispatchingDictionary<string, int, System.Nullable<int>> skinsProgress {
            get {
                return this._get_skinsProgress();
            }
        }
        
        /// <summary>
        /// Returns the stored array itself, so a caller that writes into it changes this object's
        /// state without raising newAvailableSkinsChanged.
        /// </summary>
        public string[] newAvailableSkins {
            get {
                return this._get_newAvailableSkins();
            }
        }
        
        public string activeSkinBonus {
            get {
                return this._get_activeSkinBonus();
            }
        }
        
        protected string _get_activeSkinBonus() {
            return this._activeSkinBonus;
        }
        
        protected string[] _get_newAvailableSkins() {
            return this._newAvailableSkins;
        }
        
        protected DispatchingDictionary<string, int, System.Nullable<int>> _get_skinsProgress() {
            return this._skinsProgress;
        }
        
        /// <summary>
        /// Returns true when a field here took the change. Deeper paths are accepted only under
        /// skinsProgress; the two other fields throw on them.
        /// </summary>
        public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
            string p = path.Pop();
            bool have = path.Count > 0;
            switch ((p)) {case "activeSkinBonus":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: activeSkinBonus");
                } else {
                    // A null value stays null instead of being converted, which clears the bonus.
                    this._activeSkinBonus = ( (( value == null )) ? (default(string)) : (haxe.lang.Runtime.toString(value)) );
                    if (( this.activeSkinBonusChanged != null )) {
                        this.activeSkinBonusChanged(this._activeSkinBonus);
                    }
                    
                }
                
                break;
            }
            
            
            case "newAvailableSkins":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: newAvailableSkins");
                } else {
                    // Null clears the list. Otherwise a fresh array is copied, so the previous
                    // array held by a handler is not modified.
                    if (( value == null )) {
                        this._newAvailableSkins = null;
                    } else {
                        global::haxe.root.Array tmp = ((global::haxe.root.Array) (value) );
                        int len = tmp.length;
                        string[] skins = new string[len];
                        while ((len-- > 0)) {
                            skins[len] = haxe.lang.Runtime.toString(tmp.__get(len));
                        }
                        
                        this._newAvailableSkins = skins;
                    }
                    
                    if (( this.newAvailableSkinsChanged != null )) {
                        this.newAvailableSkinsChanged(this._newAvailableSkins);
                    }
                    
                }
                
                break;
            }
            
            
            case "skinsProgress":
            {
                if (have) {
                    // The rest of the path goes to the progress collection, and
                    // skinsProgressChanged is not raised for such a nested change.
                    this.skinsProgress.Dispatch(path, value);
                } else {
                    // Replaces the whole collection through the Dispatch-side converters, whose
                    // bodies match the constructor's; unlike overheadResources in AirportData, no
                    // null branch is taken here.
                    this._skinsProgress = new DispatchingDictionary<string, int, System.Nullable<int>>(((global::System.Func<string, string>) ((BaseSkinData_Dispatch_711__Fun_0.__hx_current ?? (BaseSkinData_Dispatch_711__Fun_0.__hx_current = new BaseSkinData_Dispatch_711__Fun_0())).Delegate) ), ((global::System.Func<object, int>) ((BaseSkinData_Dispatch_711__Fun.__hx_current ?? (BaseSkinData_Dispatch_711__Fun.__hx_current = new BaseSkinData_Dispatch_711__Fun())).Delegate) ), value);
                    if (( this.skinsProgressChanged != null )) {
                        this.skinsProgressChanged(this._skinsProgress);
                    }
                    
                }
                
                break;
            }
            
            
            default:
            {
                // The popped segment goes back on the stack so the caller sees it unchanged after
                // a false return.
                path.Push(p);
                return false;
            }
            
            }
            
            return true;
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Identity key converter for the skinsProgress collection that Dispatch rebuilds, with the
    /// same body as BaseSkinData_new_711__Fun_0.
    /// </summary>
    public class BaseSkinData_Dispatch_711__Fun_0 : haxe.lang.Function {
        public static BaseSkinData_Dispatch_711__Fun_0 __hx_current;

        public BaseSkinData_Dispatch_711__Fun_0() : base(1, 0) {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            string k = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (haxe.lang.Runtime.toString(__fn_float1)) : (haxe.lang.Runtime.toString(__fn_dyn1)) );
            return this.Delegate(k);
        }
        
        public string Delegate(string k) {
            return k;
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Converts each skinsProgress value to int for Dispatch. The (1, 1) base arguments go with its
    /// double-returning __hx_invoke1_f override.
    /// </summary>
    public class BaseSkinData_Dispatch_711__Fun : haxe.lang.Function {
        public static BaseSkinData_Dispatch_711__Fun __hx_current;

        public BaseSkinData_Dispatch_711__Fun() : base(1, 1) {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
            return this.Delegate(v);
        }
        
        public int Delegate(object v) {
            return haxe.lang.Runtime.toInt(v);
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Constructor-side identity key converter, matching BaseSkinData_Dispatch_711__Fun_0.
    /// </summary>
    public class BaseSkinData_new_711__Fun_0 : haxe.lang.Function {
        public static BaseSkinData_new_711__Fun_0 __hx_current;

        public BaseSkinData_new_711__Fun_0() : base(1, 0) {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            string k = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (haxe.lang.Runtime.toString(__fn_float1)) : (haxe.lang.Runtime.toString(__fn_dyn1)) );
            return this.Delegate(k);
        }
        
        public string Delegate(string k) {
            return k;
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Constructor-side int converter for skinsProgress values, matching
    /// BaseSkinData_Dispatch_711__Fun.
    /// </summary>
    public class BaseSkinData_new_711__Fun : haxe.lang.Function {
        public static BaseSkinData_new_711__Fun __hx_current;

        public BaseSkinData_new_711__Fun() : base(1, 1) {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
            return this.Delegate(v);
        }
        
        public int Delegate(object v) {
            return haxe.lang.Runtime.toInt(v);
        }
    }
}
