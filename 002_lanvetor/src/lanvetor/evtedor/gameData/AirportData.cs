/*
 * Holds an airport's state read from a dynamic object, and keeps it current as changes arrive by
 * path. The constructor reads four fields by name. It builds the two keyed collections through
 * converter functions that turn string keys and raw values into typed ones, and it reads
 * overheadResources only when that field is present. Dispatch pops the top path segment and either
 * replaces the matching field and raises its Changed event, or hands the rest of the path to the
 * nested collection for contractSlots and overheadResources. The helper function classes below
 * supply the converters: one set for the constructor and a matching set for Dispatch.
 */
namespace lanvetor.evtedor.gameData {
    using global::System;

    public class AirportData : IDispatcher {
        protected int _completedContractsCount;

        protected DispatchingDictionary<int, ContractSlotData, ContractSlotData> _contractSlots;

        protected double _nextContractsAddTime;

        /// <summary>
        /// Stays null when the source object has no overheadResources field, and Dispatch can set
        /// it back to null, so readers of overheadResources must handle null.
        /// </summary>
        protected DispatchingDictionary<string, int, System.Nullable<int>> _overheadResources;
        public AirportData(object value) {
            // getField_f returns a double and the cast truncates toward zero, so 7.0 becomes 7 and
            // a fractional 7.9 would also become 7.
            this._completedContractsCount = ((int) (haxe.lang.Runtime.getField_f(value, "completedContractsCount", 1504075481, true)) );
            AirportData _gthis = this;
            // Keys arrive as strings and are parsed into ints by the Fun_2 converter, so a slot
            // stored under "3" ends up under key 3. Fun_1 wraps each value in a new
            // ContractSlotData. Each converter instance is created on first use and cached in its
            // static __hx_current, and later constructions reuse it.
            this._contractSlots = new DispatchingDictionary<int, ContractSlotData, ContractSlotData>(((global::System.Func<string, int>) ((AirportData_new_711__Fun_2.__hx_current ?? (AirportData_new_711__Fun_2.__hx_current = new AirportData_new_711__Fun_2())).Delegate) ), ((global::System.Func<object, ContractSlotData>) ((AirportData_new_711__Fun_1.__hx_current ?? (AirportData_new_711__Fun_1.__hx_current = new AirportData_new_711__Fun_1())).Delegate) ), haxe.lang.Runtime.getField(value, "contractSlots", 546050115, true));
            this._nextContractsAddTime = ((double) (haxe.lang.Runtime.getField_f(value, "nextContractsAddTime", 84701888, true)) );
            // overheadResources is optional and is built only when the field exists, unlike the
            // other three fields, which are read without a presence check.
            if (global::haxe.root.Reflect.hasField(value, "overheadResources")) {
                // String keys pass through unchanged and values are converted to int, which gives
                // a string-to-int collection; _gthis is the same object as this.
                _gthis._overheadResources = new DispatchingDictionary<string, int, System.Nullable<int>>(((global::System.Func<string, string>) ((AirportData_new_711__Fun_0.__hx_current ?? (AirportData_new_711__Fun_0.__hx_current = new AirportData_new_711__Fun_0())).Delegate) ), ((global::System.Func<object, int>) ((AirportData_new_711__Fun.__hx_current ?? (AirportData_new_711__Fun.__hx_current = new AirportData_new_711__Fun())).Delegate) ), haxe.lang.Runtime.getField(value, "overheadResources", 603624657, true));
            }
        }
        /// <summary>
        /// Each Changed event fires from Dispatch after the backing field is assigned, so a handler
        /// that reads the property sees the new value. None fires from the constructor, and none
        /// fires when a change is forwarded into a nested collection.
        /// </summary>
        public event System.Action<DispatchingDictionary<string, int, System.Nullable<int>>> overheadResourcesChanged;
                public event System.Action<double> nextContractsAddTimeChanged;
                public event System.Action<DispatchingDictionary<int, ContractSlotData, ContractSlotData>> contractSlotsChanged;
                public event System.Action<int> completedContractsCountChanged;
        public DispatchingDictionary<string, int, System.Nullable<int>> overheadResources {
            get {
                return this._get_overheadResources();
            }
        }
        
        public double nextContractsAddTime {
            get {
                return this._get_nextContractsAddTime();
            }
        }
        
        public DispatchingDictionary<int, ContractSlotData, ContractSlotData> contractSlots {
            get {
                return this._get_contractSlots();
            }
        }
        
        public int completedContractsCount {
            get {
                return this._get_completedContractsCount();
            }
        }
        
        protected int _get_completedContractsCount() {
            return this._completedContractsCount;
        }
        
        protected DispatchingDictionary<int, ContractSlotData, ContractSlotData> _get_contractSlots() {
            return this._contractSlots;
        }
        
        protected double _get_nextContractsAddTime() {
            return this._nextContractsAddTime;
        }
        
        protected DispatchingDictionary<string, int, System.Nullable<int>> _get_overheadResources() {
            return this._overheadResources;
        }
        
        /// <summary>
        /// The segment for this level is read from the top of the stack, so the caller pushes it
        /// last. Returns true when this object took the segment. For an unknown name it pushes the
        /// segment back and returns false, which leaves the stack as it was. A leaf field that has
        /// more segments below it throws.
        /// </summary>
        public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
            string p = path.Pop();
            // have is true when segments remain after this one, which means the change targets
            // something inside the named field rather than the field itself.
            bool have = path.Count > 0;
            switch ((p)) {case "completedContractsCount":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: completedContractsCount");
                } else {
                    // Runtime.toInt converts the dynamic value, and the event carries the stored
                    // int.
                    this._completedContractsCount = ((int) (haxe.lang.Runtime.toInt(value)) );
                    if (( this.completedContractsCountChanged != null )) {
                        this.completedContractsCountChanged(this._completedContractsCount);
                    }
                    
                }
                
                break;
            }
            
            
            case "contractSlots":
            {
                if (have) {
                    // The remaining path goes to the slot collection, which applies the change
                    // itself. contractSlotsChanged is not raised here, and the result of the
                    // nested call is not checked, so this case still returns true.
                    this.contractSlots.Dispatch(path, value);
                } else {
                    // With no segments left, the whole collection is replaced by one built from
                    // value through the Dispatch-side converters, whose bodies match the
                    // constructor's. A handler holding the old collection keeps that object, and
                    // later nested changes no longer reach it.
                    this._contractSlots = new DispatchingDictionary<int, ContractSlotData, ContractSlotData>(((global::System.Func<string, int>) ((AirportData_Dispatch_711__Fun_2.__hx_current ?? (AirportData_Dispatch_711__Fun_2.__hx_current = new AirportData_Dispatch_711__Fun_2())).Delegate) ), ((global::System.Func<object, ContractSlotData>) ((AirportData_Dispatch_711__Fun_1.__hx_current ?? (AirportData_Dispatch_711__Fun_1.__hx_current = new AirportData_Dispatch_711__Fun_1())).Delegate) ), value);
                    if (( this.contractSlotsChanged != null )) {
                        this.contractSlotsChanged(this._contractSlots);
                    }
                    
                }
                
                break;
            }
            
            
            case "nextContractsAddTime":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: nextContractsAddTime");
                } else {
                    this._nextContractsAddTime = ((double) (haxe.lang.Runtime.toDouble(value)) );
                    if (( this.nextContractsAddTimeChanged != null )) {
                        this.nextContractsAddTimeChanged(this._nextContractsAddTime);
                    }
                    
                }
                
                break;
            }
            
            
            case "overheadResources":
            {
                if (have) {
                    // Requires overheadResources to be non-null; if it was never set or was
                    // cleared, this call throws NullReferenceException.
                    this.overheadResources.Dispatch(path, value);
                } else {
                    // A null value clears the field instead of building an empty collection, and
                    // overheadResourcesChanged then receives null.
                    this._overheadResources = ( (( value == null )) ? (null) : new DispatchingDictionary<string, int, System.Nullable<int>>(((global::System.Func<string, string>) ((AirportData_Dispatch_711__Fun_0.__hx_current ?? (AirportData_Dispatch_711__Fun_0.__hx_current = new AirportData_Dispatch_711__Fun_0())).Delegate) ), ((global::System.Func<object, int>) ((AirportData_Dispatch_711__Fun.__hx_current ?? (AirportData_Dispatch_711__Fun.__hx_current = new AirportData_Dispatch_711__Fun())).Delegate) ), value) );
                    if (( this.overheadResourcesChanged != null )) {
                        this.overheadResourcesChanged(this._overheadResources);
                    }
                    
                }
                
                break;
            }
            
            
            default:
            {
                // Restoring the popped segment keeps the caller's stack unchanged when the name
                // matches no field here.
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
    /// Parses contractSlots keys for the collection that Dispatch rebuilds. Its body matches
    /// AirportData_new_711__Fun_2, so a change to key parsing has to be made in both classes.
    /// </summary>
    public class AirportData_Dispatch_711__Fun_2 : haxe.lang.Function {
        /// <summary>
        /// Holds the shared instance, which the ?? expressions in AirportData create on first use.
        /// </summary>
        public static AirportData_Dispatch_711__Fun_2 __hx_current;

        public AirportData_Dispatch_711__Fun_2() : base(1, 1) {
        }
        
        /// <summary>
        /// When the object argument is Runtime.undefined, the key came in the double slot, so it is
        /// turned into text before it is parsed.
        /// </summary>
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            string k = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (haxe.lang.Runtime.toString(__fn_float1)) : (haxe.lang.Runtime.toString(__fn_dyn1)) );
            return this.Delegate(k);
        }
        
        public int Delegate(string k) {
            // Std.parseInt reads the text as an integer, for example "12" gives 12, and toInt
            // turns that result into an int.
            return haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Wraps each raw slot value in a new ContractSlotData for Dispatch, with the same body as
    /// AirportData_new_711__Fun_1. The (1, 0) base arguments go with the object-returning
    /// __hx_invoke1_o override, while the (1, 1) classes override the double-returning
    /// __hx_invoke1_f.
    /// </summary>
    public class AirportData_Dispatch_711__Fun_1 : haxe.lang.Function {
        public static AirportData_Dispatch_711__Fun_1 __hx_current;

        public AirportData_Dispatch_711__Fun_1() : base(1, 0) {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            // A numeric argument arrives in the double slot with Runtime.undefined in the object
            // slot, so it is boxed before it is wrapped.
            object v = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
            return this.Delegate(v);
        }
        
        public ContractSlotData Delegate(object v) {
            return new ContractSlotData(v);
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Identity key converter for overheadResources in Dispatch: the keys stay the strings they
    /// arrived as.
    /// </summary>
    public class AirportData_Dispatch_711__Fun_0 : haxe.lang.Function {
        public static AirportData_Dispatch_711__Fun_0 __hx_current;

        public AirportData_Dispatch_711__Fun_0() : base(1, 0) {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            string k1 = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (haxe.lang.Runtime.toString(__fn_float1)) : (haxe.lang.Runtime.toString(__fn_dyn1)) );
            return this.Delegate(k1);
        }
        
        public string Delegate(string k1) {
            return k1;
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Converts each overheadResources value to int for Dispatch, with the same body as
    /// AirportData_new_711__Fun.
    /// </summary>
    public class AirportData_Dispatch_711__Fun : haxe.lang.Function {
        public static AirportData_Dispatch_711__Fun __hx_current;

        public AirportData_Dispatch_711__Fun() : base(1, 1) {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v1 = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
            return this.Delegate(v1);
        }
        
        public int Delegate(object v1) {
            return haxe.lang.Runtime.toInt(v1);
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Constructor-side key parser for contractSlots; its body has to stay in step with
    /// AirportData_Dispatch_711__Fun_2.
    /// </summary>
    public class AirportData_new_711__Fun_2 : haxe.lang.Function {
        public static AirportData_new_711__Fun_2 __hx_current;

        public AirportData_new_711__Fun_2() : base(1, 1) {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            string k = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (haxe.lang.Runtime.toString(__fn_float1)) : (haxe.lang.Runtime.toString(__fn_dyn1)) );
            return this.Delegate(k);
        }
        
        public int Delegate(string k) {
            return haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Constructor-side ContractSlotData wrapper, matching AirportData_Dispatch_711__Fun_1.
    /// </summary>
    public class AirportData_new_711__Fun_1 : haxe.lang.Function {
        public static AirportData_new_711__Fun_1 __hx_current;

        public AirportData_new_711__Fun_1() : base(1, 0) {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            object v = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
            return this.Delegate(v);
        }
        
        public ContractSlotData Delegate(object v) {
            return new ContractSlotData(v);
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Constructor-side identity key converter for overheadResources, matching
    /// AirportData_Dispatch_711__Fun_0.
    /// </summary>
    public class AirportData_new_711__Fun_0 : haxe.lang.Function {
        public static AirportData_new_711__Fun_0 __hx_current;

        public AirportData_new_711__Fun_0() : base(1, 0) {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            string k1 = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (haxe.lang.Runtime.toString(__fn_float1)) : (haxe.lang.Runtime.toString(__fn_dyn1)) );
            return this.Delegate(k1);
        }
        
        public string Delegate(string k1) {
            return k1;
        }
    }
}


namespace lanvetor.evtedor.gameData {
    using global::System;

    /// <summary>
    /// Constructor-side int converter for overheadResources values, matching
    /// AirportData_Dispatch_711__Fun.
    /// </summary>
    public class AirportData_new_711__Fun : haxe.lang.Function {
        public static AirportData_new_711__Fun __hx_current;

        public AirportData_new_711__Fun() : base(1, 1) {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v1 = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
            return this.Delegate(v1);
        }
        
        public int Delegate(object v1) {
            return haxe.lang.Runtime.toInt(v1);
        }
    }
}
