/*
 * Holds a battle's record read from a dynamic object: a list of action entries, a kind, a start
 * time, a version and three strings. The constructor reads all six fields with no presence check,
 * wrapping each action in an ActionEntry and the kind in a BattleKind. Dispatch pops one path
 * segment and replaces the named field as a whole, then raises its Changed event. Every field is a
 * leaf, so a longer path throws, and an unknown name is pushed back with a false result.
 */
namespace lanvetor.evtedor.gameData {
    using global::System;

    public class BattleData : IDispatcher {
        protected global::lanvetor.evtedor.actionEntry.ActionEntry[] _actions;

        protected string _defs;

        protected BattleKind _kind;

        protected double _startTime;

        protected string _state;

        protected int _version;
        public BattleData(object value) {
            // The actions array is copied from the last index down, and each element is wrapped in
            // a new ActionEntry; with length 2, indices 1 then 0 are filled.
            global::haxe.root.Array tmp = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "actions", 1731068925, true)) );
            int len = tmp.length;
            global::lanvetor.evtedor.actionEntry.ActionEntry[] entries = new global::lanvetor.evtedor.actionEntry.ActionEntry[len];
            while ((len-- > 0)) {
                entries[len] = new lanvetor.evtedor.actionEntry.ActionEntry(tmp.__get(len));
            }
            
            this._actions = entries;
            this._defs = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defs", 1114002190, true));
            // A new BattleKind is built from the raw kind value on construction and again on every
            // kind change.
            this._kind = new BattleKind(haxe.lang.Runtime.getField(value, "kind", 1191829844, true));
            this._startTime = ((double) (haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true)) );
            this._state = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "state", 67859985, true));
            // getField_f yields a double and the cast truncates toward zero, so 4.0 becomes 4.
            this._version = ((int) (haxe.lang.Runtime.getField_f(value, "version", 2096228120, true)) );
        }
        public event System.Action<int> versionChanged;
                public event System.Action<string> stateChanged;
                public event System.Action<double> startTimeChanged;
                public event System.Action<BattleKind> kindChanged;
                public event System.Action<string> defsChanged;
                /// <summary>
                /// Each event fires from Dispatch after its field is assigned. The actions event
                /// carries the new array, not the one it replaced.
                /// </summary>
                public event System.Action<lanvetor.evtedor.actionEntry.ActionEntry[]> actionsChanged;
        public int version {
            get {
                return this._get_version();
            }
        }
        
        public string state {
            get {
                return this._get_state();
            }
        }
        
        public double startTime {
            get {
                return this._get_startTime();
            }
        }
        
        public BattleKind kind {
            get {
                return this._get_kind();
            }
        }
        
        public string defs {
            get {
                return this._get_defs();
            }
        }
        
        public global::lanvetor.evtedor.actionEntry.ActionEntry[] actions {
            get {
                return this._get_actions();
            }
        }
        
        protected global::lanvetor.evtedor.actionEntry.ActionEntry[] _get_actions() {
            return this._actions;
        }
        
        protected string _get_defs() {
            return this._defs;
        }
        
        protected BattleKind _get_kind() {
            return this._kind;
        }
        
        protected double _get_startTime() {
            return this._startTime;
        }
        
        protected string _get_state() {
            return this._state;
        }
        
        protected int _get_version() {
            return this._version;
        }
        
        /// <summary>
        /// All six fields are leaves, so any path with segments below a known name throws instead
        /// of being applied.
        /// </summary>
        public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
            string p = path.Pop();
            bool have = path.Count > 0;
            switch ((p)) {case "actions":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: actions");
                } else {
                    // value must be a non-null Haxe array, because its length is read with no null
                    // branch.
                    global::haxe.root.Array tmp = ((global::haxe.root.Array) (value) );
                    int len = tmp.length;
                    global::lanvetor.evtedor.actionEntry.ActionEntry[] entries = new global::lanvetor.evtedor.actionEntry.ActionEntry[len];
                    while ((len-- > 0)) {
                        entries[len] = new lanvetor.evtedor.actionEntry.ActionEntry(tmp.__get(len));
                    }
                    
                    // The old array is replaced rather than changed, so a handler still holding it
                    // keeps the previous entries.
                    this._actions = entries;
                    if (( this.actionsChanged != null )) {
                        this.actionsChanged(this._actions);
                    }
                    
                }
                
                break;
            }
            
            
            case "defs":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: defs");
                } else {
                    this._defs = haxe.lang.Runtime.toString(value);
                    if (( this.defsChanged != null )) {
                        this.defsChanged(this._defs);
                    }
                    
                }
                
                break;
            }
            
            
            case "kind":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: kind");
                } else {
                    // A new BattleKind is created from value each time rather than the existing
                    // one being changed.
                    this._kind = new BattleKind(value);
                    if (( this.kindChanged != null )) {
                        this.kindChanged(this._kind);
                    }
                    
                }
                
                break;
            }
            
            
            case "startTime":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: startTime");
                } else {
                    this._startTime = ((double) (haxe.lang.Runtime.toDouble(value)) );
                    if (( this.startTimeChanged != null )) {
                        this.startTimeChanged(this._startTime);
                    }
                    
                }
                
                break;
            }
            
            
            case "state":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: state");
                } else {
                    this._state = haxe.lang.Runtime.toString(value);
                    if (( this.stateChanged != null )) {
                        this.stateChanged(this._state);
                    }
                    
                }
                
                break;
            }
            
            
            case "version":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: version");
                } else {
                    // Runtime.toInt converts the dynamic value before it is stored and passed to
                    // versionChanged.
                    this._version = ((int) (haxe.lang.Runtime.toInt(value)) );
                    if (( this.versionChanged != null )) {
                        this.versionChanged(this._version);
                    }
                    
                }
                
                break;
            }
            
            
            default:
            {
                // Pushing the segment back restores the stack so the caller can try the name
                // elsewhere.
                path.Push(p);
                return false;
            }
            
            }
            
            return true;
        }
    }
}
