/*
 * Holds map-level counters and times plus an openCells dictionary of GlobalMapCell values, built
 * from a dynamic object and patched through Dispatch. openCells is a DispatchingDictionary made
 * from three parts: a key function that returns the string key unchanged, a value function that
 * builds each cell through ChildClassFactory, and the raw openCells object. Four small Function
 * classes after GlobalMap supply those functions: one pair for the constructor and an identical
 * pair for Dispatch. Each is kept as a single shared instance in its static __hx_current field.
 * Paths below openCells are forwarded into the dictionary, and every other field is a leaf.
 */
namespace lanvetor.evtedor.gameData {
	using global::System;
	using global::System.Collections.Generic;
	
	public class GlobalMap : global::lanvetor.IDispatcher {
		public    GlobalMap(object value) {
			// capturedZoneCount, lastOpenedCell, lastZoneTributeTime and zoneTribute stay null
			// when the source lacks them. lastSpawnTime and openCells are read unconditionally.
			if (global::haxe.root.Reflect.hasField(value, "capturedZoneCount")) {
				this._capturedZoneCount = ( (global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "capturedZoneCount", 852253189, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "lastOpenedCell")) {
				// lastOpenedCell is converted with Runtime.toString; as a reference type it needs
				// no Nullable wrapper, since null already marks it absent.
				this._lastOpenedCell = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "lastOpenedCell", 792874721, true));
			}
			
			this._lastSpawnTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "lastSpawnTime", 717269682, true));
			if (global::haxe.root.Reflect.hasField(value, "lastZoneTributeTime")) {
				this._lastZoneTributeTime = ( (global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "lastZoneTributeTime", 2014414810, true))) );
			}
			
			// The key function object is created on first use and stored in the static
			// __hx_current, so each later GlobalMap reuses that same instance.
			global::lanvetor.evtedor.gameData.GlobalMap_new_711__Fun_0 keyFunction = global::lanvetor.evtedor.gameData.GlobalMap_new_711__Fun_0.__hx_current;
			if (( keyFunction == null )) {
				keyFunction = new global::lanvetor.evtedor.gameData.GlobalMap_new_711__Fun_0();
				global::lanvetor.evtedor.gameData.GlobalMap_new_711__Fun_0.__hx_current = keyFunction;
			}
			
			// The value function that turns each raw cell into a GlobalMapCell is shared lazily in
			// the same way.
			global::lanvetor.evtedor.gameData.GlobalMap_new_711__Fun valueFunction = global::lanvetor.evtedor.gameData.GlobalMap_new_711__Fun.__hx_current;
			if (( valueFunction == null )) {
				valueFunction = new global::lanvetor.evtedor.gameData.GlobalMap_new_711__Fun();
				global::lanvetor.evtedor.gameData.GlobalMap_new_711__Fun.__hx_current = valueFunction;
			}
			
			// Both Delegate methods are wrapped as Func delegates, and the dictionary receives
			// them together with the raw openCells object rather than ready-made cells.
			this._openCells = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.evtedor.gameData.GlobalMapCell>(new global::System.Func<string, string>(keyFunction.Delegate), new global::System.Func<object, global::lanvetor.evtedor.gameData.GlobalMapCell>(valueFunction.Delegate), global::haxe.lang.Runtime.getField(value, "openCells", 921025639, true));
			if (global::haxe.root.Reflect.hasField(value, "zoneTribute")) {
				this._zoneTribute = ( (global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "zoneTribute", 1859671011, true))) );
			}
			
		}
		
		
		public   global::System.Nullable<int> capturedZoneCount {
			get {
				return this._get_capturedZoneCount();
			}
		}
		
		
		public   string lastOpenedCell {
			get {
				return this._get_lastOpenedCell();
			}
		}
		
		
		public   double lastSpawnTime {
			get {
				return this._get_lastSpawnTime();
			}
		}
		
		
		public   global::System.Nullable<double> lastZoneTributeTime {
			get {
				return this._get_lastZoneTributeTime();
			}
		}
		
		
		/// <summary>
		/// Changes inside the dictionary do not raise openCellsChanged, which fires only when
		/// Dispatch replaces the whole dictionary.
		/// </summary>
		public   global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.evtedor.gameData.GlobalMapCell> openCells {
			get {
				return this._get_openCells();
			}
		}
		
		
		public   global::System.Nullable<int> zoneTribute {
			get {
				return this._get_zoneTribute();
			}
		}
		
		
		/// <summary>
		/// Each of these events fires after its field is written and passes the new value; none
		/// fires when Dispatch throws for a too-deep path.
		/// </summary>
		public   event global::System.Action<global::System.Nullable<int>> capturedZoneCountChanged;
		
		
		public   event global::System.Action<string> lastOpenedCellChanged;
		
		
		public   event global::System.Action<double> lastSpawnTimeChanged;
		
		
		public   event global::System.Action<global::System.Nullable<double>> lastZoneTributeTimeChanged;
		
		
		public   event global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.evtedor.gameData.GlobalMapCell>> openCellsChanged;
		
		
		public   event global::System.Action<global::System.Nullable<int>> zoneTributeChanged;
		
		
		protected   global::System.Nullable<int> _capturedZoneCount;
		
		protected   string _lastOpenedCell;
		
		protected   double _lastSpawnTime;
		
		protected   global::System.Nullable<double> _lastZoneTributeTime;
		
		/// <summary>
		/// Replaced whole by Dispatch when openCells is the last segment; otherwise the same
		/// instance is kept and updated through its own Dispatch.
		/// </summary>
		protected   global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.evtedor.gameData.GlobalMapCell> _openCells;
		
		protected   global::System.Nullable<int> _zoneTribute;
		
		
		protected   global::System.Nullable<int> _get_capturedZoneCount() {
			return this._capturedZoneCount;
		}
		
		
		protected   string _get_lastOpenedCell() {
			return this._lastOpenedCell;
		}
		
		
		protected   double _get_lastSpawnTime() {
			return this._lastSpawnTime;
		}
		
		
		protected   global::System.Nullable<double> _get_lastZoneTributeTime() {
			return this._lastZoneTributeTime;
		}
		
		
		protected   global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.evtedor.gameData.GlobalMapCell> _get_openCells() {
			return this._openCells;
		}
		
		
		protected   global::System.Nullable<int> _get_zoneTribute() {
			return this._zoneTribute;
		}
		
		
		/// <summary>
		/// Returns true once the top name matches one of the six fields, and openCells is the only
		/// one that accepts deeper segments.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string head = path.Pop();
			bool recursing = ( path.Count > 0 );
			if ((head == "capturedZoneCount")) {
				if ( ! ( recursing ) ) {
					// null clears capturedZoneCount; any other value is converted with
					// Runtime.toInt.
					this._capturedZoneCount = ( ( value == null ) ? ( default(global::System.Nullable<int>) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ) );
					if (( this.capturedZoneCountChanged != default(global::System.Action<global::System.Nullable<int>>) )) {
						this.capturedZoneCountChanged(this._capturedZoneCount);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: capturedZoneCount");
				}
				
			}
			else if ((head == "lastOpenedCell")) {
				if ( ! ( recursing ) ) {
					// null clears lastOpenedCell; other values go through Runtime.toString.
					this._lastOpenedCell = ( ( value == null ) ? ( default(string) ) : (global::haxe.lang.Runtime.toString(value)) );
					if (( this.lastOpenedCellChanged != default(global::System.Action<string>) )) {
						this.lastOpenedCellChanged(this._lastOpenedCell);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: lastOpenedCell");
				}
				
			}
			else if ((head == "lastSpawnTime")) {
				if ( ! ( recursing ) ) {
					// lastSpawnTime has no null branch, which matches its unconditional read in
					// the constructor.
					this._lastSpawnTime = global::haxe.lang.Runtime.toDouble(value);
					if (( this.lastSpawnTimeChanged != default(global::System.Action<double>) )) {
						this.lastSpawnTimeChanged(this._lastSpawnTime);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: lastSpawnTime");
				}
				
			}
			else if ((head == "lastZoneTributeTime")) {
				if ( ! ( recursing ) ) {
					this._lastZoneTributeTime = ( ( value == null ) ? ( default(global::System.Nullable<double>) ) : ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(value)) ) );
					if (( this.lastZoneTributeTimeChanged != default(global::System.Action<global::System.Nullable<double>>) )) {
						this.lastZoneTributeTimeChanged(this._lastZoneTributeTime);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: lastZoneTributeTime");
				}
				
			}
			else if ((head == "openCells")) {
				if ( ! ( recursing ) ) {
					// Rebuilding openCells uses the Dispatch pair of function classes, each shared
					// through its own static field. A new dictionary is built from the value, and
					// handlers on the old dictionary receive no further updates.
					global::lanvetor.evtedor.gameData.GlobalMap_Dispatch_711__Fun_0 keyFunction = global::lanvetor.evtedor.gameData.GlobalMap_Dispatch_711__Fun_0.__hx_current;
					if (( keyFunction == null )) {
						keyFunction = new global::lanvetor.evtedor.gameData.GlobalMap_Dispatch_711__Fun_0();
						global::lanvetor.evtedor.gameData.GlobalMap_Dispatch_711__Fun_0.__hx_current = keyFunction;
					}
					
					global::lanvetor.evtedor.gameData.GlobalMap_Dispatch_711__Fun valueFunction = global::lanvetor.evtedor.gameData.GlobalMap_Dispatch_711__Fun.__hx_current;
					if (( valueFunction == null )) {
						valueFunction = new global::lanvetor.evtedor.gameData.GlobalMap_Dispatch_711__Fun();
						global::lanvetor.evtedor.gameData.GlobalMap_Dispatch_711__Fun.__hx_current = valueFunction;
					}
					
					this._openCells = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.evtedor.gameData.GlobalMapCell>(new global::System.Func<string, string>(keyFunction.Delegate), new global::System.Func<object, global::lanvetor.evtedor.gameData.GlobalMapCell>(valueFunction.Delegate), value);
					if (( this.openCellsChanged != default(global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.evtedor.gameData.GlobalMapCell>>) )) {
						this.openCellsChanged(this._openCells);
					}
					
				}
				 else {
					// With segments left, for example "openCells" on top of a cell key, the
					// remaining stack goes to the current dictionary's Dispatch and
					// openCellsChanged does not fire.
					this.openCells.Dispatch(path, value);
				}
				
			}
			else if ((head == "zoneTribute")) {
				if ( ! ( recursing ) ) {
					// null clears zoneTribute; any other value is converted with Runtime.toInt.
					this._zoneTribute = ( ( value == null ) ? ( default(global::System.Nullable<int>) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ) );
					if (( this.zoneTributeChanged != default(global::System.Action<global::System.Nullable<int>>) )) {
						this.zoneTributeChanged(this._zoneTribute);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: zoneTribute");
				}
				
			}
			else {
				// The stack is restored before returning false, so the caller sees it unchanged.
				path.Push(head);
				return false;
			}
			
			return true;
		}
		
	}
}

namespace lanvetor.evtedor.gameData {
	using global::System;
	
	/// <summary>
	/// Key function used when Dispatch rebuilds openCells; it yields its string argument unchanged.
	/// </summary>
	public class GlobalMap_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		public    GlobalMap_Dispatch_711__Fun_0() : base(1, 0) {
		}
		
		
		/// <summary>
		/// Holds the one shared instance, created lazily by GlobalMap.Dispatch the first time
		/// openCells is replaced.
		/// </summary>
		public static   global::lanvetor.evtedor.gameData.GlobalMap_Dispatch_711__Fun_0 __hx_current;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// When the dynamic parameter holds Runtime.undefined, the key is taken from the double
			// parameter and converted to a string; otherwise the dynamic argument is converted.
			string k = ( (object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined)) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		public   string Delegate(string k) {
			return k;
		}
		
	}
	
	
}

namespace lanvetor.evtedor.gameData {
	using global::System;
	
	/// <summary>
	/// Value function used when Dispatch rebuilds openCells; it turns one raw cell object into a
	/// GlobalMapCell.
	/// </summary>
	public class GlobalMap_Dispatch_711__Fun : global::haxe.lang.Function {
		public    GlobalMap_Dispatch_711__Fun() : base(1, 0) {
		}
		
		
		public static   global::lanvetor.evtedor.gameData.GlobalMap_Dispatch_711__Fun __hx_current;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Takes the boxed double parameter when the dynamic one is Runtime.undefined, and the
			// dynamic argument otherwise, then passes it on without conversion.
			object v = ( (object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined)) ? ((object) (__fn_float1) ) : __fn_dyn1 );
			return this.Delegate(v);
		}
		
		
		public   global::lanvetor.evtedor.gameData.GlobalMapCell Delegate(object v) {
			// The factory is asked by type name; the cast throws InvalidCastException if it
			// returns an object that is not a GlobalMapCell.
			return ((global::lanvetor.evtedor.gameData.GlobalMapCell) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.gameData.GlobalMapCell", v)) );
		}
		
	}
	
	
}

namespace lanvetor.evtedor.gameData {
	using global::System;
	
	/// <summary>
	/// Same identity key function as GlobalMap_Dispatch_711__Fun_0, shared through its own static
	/// field and used by the GlobalMap constructor.
	/// </summary>
	public class GlobalMap_new_711__Fun_0 : global::haxe.lang.Function {
		public    GlobalMap_new_711__Fun_0() : base(1, 0) {
		}
		
		
		public static   global::lanvetor.evtedor.gameData.GlobalMap_new_711__Fun_0 __hx_current;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The undefined check works as in the Dispatch counterpart: a key arriving in the
			// double parameter is turned into a string.
			string k = ( (object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined)) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		public   string Delegate(string k) {
			return k;
		}
		
	}
	
	
}

namespace lanvetor.evtedor.gameData {
	using global::System;
	
	/// <summary>
	/// Value function used by the GlobalMap constructor; it builds cells exactly as
	/// GlobalMap_Dispatch_711__Fun does.
	/// </summary>
	public class GlobalMap_new_711__Fun : global::haxe.lang.Function {
		public    GlobalMap_new_711__Fun() : base(1, 0) {
		}
		
		
		public static   global::lanvetor.evtedor.gameData.GlobalMap_new_711__Fun __hx_current;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ( (object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined)) ? ((object) (__fn_float1) ) : __fn_dyn1 );
			return this.Delegate(v);
		}
		
		
		public   global::lanvetor.evtedor.gameData.GlobalMapCell Delegate(object v) {
			// Cells built here and in Dispatch use the same factory type name, so a rebuilt
			// dictionary holds the same cell type as the one built at construction.
			return ((global::lanvetor.evtedor.gameData.GlobalMapCell) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.gameData.GlobalMapCell", v)) );
		}
		
	}
	
	
}
