/*
 * Wraps loosely typed game-state objects in typed classes for mine map cells, mine upgrades,
 * mercenary centers and mission quest rewards, and keeps them current through change dispatch.
 * Each constructor reads named fields from the raw object through the haxe runtime, and turns
 * nested parts into their own objects or DispatchingDictionary instances. A change arrives as a
 * Stack of keys plus a new value. Dispatch pops one key: when the stack is then empty it replaces
 * that field and raises its Changed event, otherwise it hands the rest of the stack to the child
 * object. A key a class does not know is pushed back and false is returned, so another handler can
 * try the same path; the small Function classes are cached one-argument callbacks that turn keys
 * into strings, values into ints, or a value into a Vector.
 */
namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// One-argument callback that builds a Vector from whatever value it receives; its single
	/// instance lives in __hx_current once a caller has created it.
	/// </summary>
	public class MapLayout_new_711__Fun : global::haxe.lang.Function {
		
		/// <summary>
		/// Shared instance, null until a caller creates it through the ?? pattern, then reused for
		/// every later call.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.MapLayout_new_711__Fun __hx_current;
		
		/// <summary>
		/// Arity is 1, and the 0 matches this class overriding the object-returning invoke path;
		/// the int-returning helpers below pass 1 and override __hx_invoke1_f instead.
		/// </summary>
		public MapLayout_new_711__Fun() : base(1, 0) {
		}
		
		
		/// <summary>
		/// The runtime passes one argument in two slots. When the dynamic slot holds
		/// Runtime.undefined, the value came as a number in the double slot and is boxed here, so
		/// 3.0 in the double slot reaches Delegate as a boxed 3.0.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		/// <summary>
		/// Each call makes a new Vector, so two calls never share one object.
		/// </summary>
		public global::lanvetor.evtedor.vector.Vector Delegate(object v) {
			return new global::lanvetor.evtedor.vector.Vector(v);
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Adds no fields, events or dispatch keys of its own; construction passes the raw value
	/// straight to MapItem, and Dispatch is the inherited one.
	/// </summary>
	public class MercenaryCenter : global::lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher {
		
		public MercenaryCenter(object value) : base(value) {
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Map cell that adds two optional extras to what GlobalMapCell holds: a string-keyed integer
	/// bonus table and a mine level.
	/// </summary>
	public class MineMapCell : global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.IDispatcher {
		
		/// <summary>
		/// Null when the raw data had no accumulatedBonus field, or after a dispatch set it to
		/// null.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _accumulatedBonus;
		
		/// <summary>
		/// Nullable, so a missing field and an explicit null both read back as no value rather than
		/// as zero.
		/// </summary>
		protected global::System.Nullable<int> _mineLevel;
		
		/// <summary>
		/// Each field is read only when present, so a raw object lacking them leaves both at null
		/// instead of reaching getField for a missing name.
		/// </summary>
		public MineMapCell(object value) : base(value) {
			if (global::haxe.root.Reflect.hasField(value, ((string) ("accumulatedBonus") ))) {
				// The first callback turns each key into a string and the second turns each value
				// into an int; both are cached singletons shared by every MineMapCell.
				this._accumulatedBonus = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>((global::lanvetor.evtedor.gameData.MineMapCell_new_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.gameData.MineMapCell_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.MineMapCell_new_711__Fun_0())).Delegate, (global::lanvetor.evtedor.gameData.MineMapCell_new_711__Fun.__hx_current ?? (global::lanvetor.evtedor.gameData.MineMapCell_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.MineMapCell_new_711__Fun())).Delegate, global::haxe.lang.Runtime.getField(value, "accumulatedBonus", 1245937341, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, ((string) ("mineLevel") ))) {
				// Runtime.toInt converts the dynamic value, and the result is boxed into int?.
				this._mineLevel = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "mineLevel", 206537201, true))) );
			}
			
		}
		
		
		/// <summary>
		/// Raised after _mineLevel is replaced, with the new value, which may be null.
		/// </summary>
		public event global::System.Action<global::System.Nullable<int>> mineLevelChanged;
		
		
		/// <summary>
		/// Raised only when the whole table is replaced; changes forwarded into the table do not
		/// raise it.
		/// </summary>
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> accumulatedBonusChanged;
		
		
		/// <summary>
		/// Read-only; the level changes only through the constructor or Dispatch.
		/// </summary>
		public global::System.Nullable<int> mineLevel {
			get {
				return this._get_mineLevel();
			}
			
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> accumulatedBonus {
			get {
				return this._get_accumulatedBonus();
			}
			
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_accumulatedBonus() {
			return this._accumulatedBonus;
		}
		
		
		protected global::System.Nullable<int> _get_mineLevel() {
			return this._mineLevel;
		}
		
		
		/// <summary>
		/// Asks the base class first, so keys GlobalMapCell knows take priority. When base.Dispatch
		/// returns false it must leave the stack as it found it, because the same top key is popped
		/// again here. The path must hold at least one key, or Stack.Pop throws
		/// InvalidOperationException.
		/// </summary>
		public override bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			if (base.Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ))) {
				return true;
			}
			
			// Keys come off the top, so a caller pushes the path in reverse: to reach a key inside
			// accumulatedBonus, push that key first and then "accumulatedBonus".
			string nextKey = ((string) (path.Pop()) );
			// True when the popped key was the last one; that field is then replaced whole instead
			// of being forwarded.
			bool pathCompleted = ((bool) ((((int) (path.Count) ) == ((int) (((int) (0) ) ))) ) );
			switch (((string) (nextKey) )) {
				case "accumulatedBonus":
				{
					if (pathCompleted) {
						// A null value clears the table. Any other value builds a fresh dictionary
						// with the same converters as the constructor, so a holder of the old
						// dictionary must take the new one from the event argument.
						this._accumulatedBonus = ((global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>) (((value == null) ? (((global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>) (null) )) : (new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>((global::lanvetor.evtedor.gameData.MineMapCell_Dispatch_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.gameData.MineMapCell_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.MineMapCell_Dispatch_711__Fun_0())).Delegate, (global::lanvetor.evtedor.gameData.MineMapCell_Dispatch_711__Fun.__hx_current ?? (global::lanvetor.evtedor.gameData.MineMapCell_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.MineMapCell_Dispatch_711__Fun())).Delegate, value))) ));
						if (this.accumulatedBonusChanged != null) {
							this.accumulatedBonusChanged(((global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>) (this._accumulatedBonus) ));
						}
						
					}
					 else {
						// Deeper path, for example "accumulatedBonus" on top of one more key:
						// after the pop Count is 1, so the remaining key goes to the table's own
						// Dispatch. The table must already exist, and its result is not checked;
						// this method still returns true.
						this.accumulatedBonus.Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ));
					}
					
					break;
				}
				
				
				case "mineLevel":
				{
					if (pathCompleted) {
						// Null clears the level; otherwise toInt converts the value, so a boxed 4
						// is stored as 4.
						this._mineLevel = ((global::System.Nullable<int>) (((value == null) ? (default(global::System.Nullable<int>)) : (((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ))) ));
						if (this.mineLevelChanged != null) {
							this.mineLevelChanged(((global::System.Nullable<int>) (this._mineLevel) ));
						}
						
					}
					 else {
						// mineLevel is a plain number, so a path that goes past it is rejected
						// with an exception rather than ignored.
						throw new global::System.Exception(((string) ("Invalid change dispatch: mineLevel") ));
					}
					
					break;
				}
				
				
				default:
				{
					// Restores the popped key so the caller sees the stack unchanged and can route
					// it elsewhere; false marks the change as unhandled.
					path.Push(((string) (nextKey) ));
					return false;
				}
				
			}
			
			// Reached only from the two known keys, after the change was applied or forwarded.
			return true;
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Key converter for tables rebuilt in MineMapCell.Dispatch: the argument is turned into a
	/// string and returned as is.
	/// </summary>
	public class MineMapCell_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineMapCell_Dispatch_711__Fun_0 __hx_current;
		
		public MineMapCell_Dispatch_711__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Runtime.toString turns a numeric key, such as one that arrives in the double slot,
			// into a string before Delegate sees it.
			string k = ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		public string Delegate(string k) {
			return k;
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Value converter for tables rebuilt in MineMapCell.Dispatch; the 1 matches its override of
	/// the numeric invoke path, so the int result travels back as a double.
	/// </summary>
	public class MineMapCell_Dispatch_711__Fun : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineMapCell_Dispatch_711__Fun __hx_current;
		
		public MineMapCell_Dispatch_711__Fun() : base(1, 1) {
		}
		
		
		/// <summary>
		/// The int from Delegate widens to double on return.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Same key conversion as MineMapCell_Dispatch_711__Fun_0, used by the MineMapCell constructor.
	/// </summary>
	public class MineMapCell_new_711__Fun_0 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineMapCell_new_711__Fun_0 __hx_current;
		
		public MineMapCell_new_711__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k = ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		public string Delegate(string k) {
			return k;
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Same value conversion as MineMapCell_Dispatch_711__Fun, used by the MineMapCell constructor.
	/// </summary>
	public class MineMapCell_new_711__Fun : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineMapCell_new_711__Fun __hx_current;
		
		public MineMapCell_new_711__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Holds two string-keyed integer tables, newItems and upgradedItems. Unlike the fields of
	/// MineMapCell, both are read without first checking that they exist.
	/// </summary>
	public class MineUpgrades : global::lanvetor.IDispatcher {
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _newItems;
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _upgradedItems;
		
		/// <summary>
		/// No hasField check here, so both fields are expected in the raw object. Each table gets
		/// its own cached pair of converters, and every pair converts keys to strings and values to
		/// ints.
		/// </summary>
		public MineUpgrades(object value) {
			this._newItems = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>((global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_2.__hx_current ?? (global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_2.__hx_current = new global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_2())).Delegate, (global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_1.__hx_current ?? (global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_1.__hx_current = new global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_1())).Delegate, global::haxe.lang.Runtime.getField(value, "newItems", 1700196224, true));
			this._upgradedItems = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>((global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_0())).Delegate, (global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun.__hx_current ?? (global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun())).Delegate, global::haxe.lang.Runtime.getField(value, "upgradedItems", 493830808, true));
		}
		
		
		/// <summary>
		/// Raised after the whole upgradedItems table is replaced, with the new table.
		/// </summary>
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> upgradedItemsChanged;
		
		
		/// <summary>
		/// Raised after the whole newItems table is replaced, with the new table.
		/// </summary>
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> newItemsChanged;
		
		
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> upgradedItems {
			get {
				return this._get_upgradedItems();
			}
			
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> newItems {
			get {
				return this._get_newItems();
			}
			
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_newItems() {
			return this._newItems;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_upgradedItems() {
			return this._upgradedItems;
		}
		
		
		/// <summary>
		/// Has no base class to ask, so it pops straight away. Otherwise it routes like
		/// MineMapCell.Dispatch: a last key replaces the table, a deeper path is forwarded, and an
		/// unknown key is pushed back.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string nextKey = ((string) (path.Pop()) );
			bool pathCompleted = ((bool) ((((int) (path.Count) ) == ((int) (((int) (0) ) ))) ) );
			switch (((string) (nextKey) )) {
				case "newItems":
				{
					if (pathCompleted) {
						// Always builds a new dictionary from value, with no null branch, so this
						// step never sets the field to null.
						this._newItems = ((global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>) (new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>((global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_2.__hx_current ?? (global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_2.__hx_current = new global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_2())).Delegate, (global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_1.__hx_current ?? (global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_1.__hx_current = new global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_1())).Delegate, value)) );
						if (this.newItemsChanged != null) {
							this.newItemsChanged(((global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>) (this._newItems) ));
						}
						
					}
					 else {
						// Forwards the remaining keys to the current table; the forwarded result
						// is not checked and true is returned.
						this.newItems.Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ));
					}
					
					break;
				}
				
				
				case "upgradedItems":
				{
					if (pathCompleted) {
						// Same rebuild as for newItems, with the upgradedItems converter pair.
						this._upgradedItems = ((global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>) (new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>((global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_0())).Delegate, (global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun.__hx_current ?? (global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun())).Delegate, value)) );
						if (this.upgradedItemsChanged != null) {
							this.upgradedItemsChanged(((global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>) (this._upgradedItems) ));
						}
						
					}
					 else {
						// Forwards to the current upgradedItems table, as for newItems.
						this.upgradedItems.Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ));
					}
					
					break;
				}
				
				
				default:
				{
					// Restores the key so an outer handler can try it, then reports the change as
					// unhandled.
					path.Push(((string) (nextKey) ));
					return false;
				}
				
			}
			
			return true;
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Key converter for newItems tables rebuilt in Dispatch: turns the argument into a string and
	/// returns it.
	/// </summary>
	public class MineUpgrades_Dispatch_711__Fun_2 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_2 __hx_current;
		
		public MineUpgrades_Dispatch_711__Fun_2() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k = ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		public string Delegate(string k) {
			return k;
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Value converter for newItems tables rebuilt in Dispatch; Runtime.toInt gives the int,
	/// returned through the numeric path.
	/// </summary>
	public class MineUpgrades_Dispatch_711__Fun_1 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_1 __hx_current;
		
		public MineUpgrades_Dispatch_711__Fun_1() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Key converter for upgradedItems tables rebuilt in Dispatch, identical in effect to the
	/// newItems one.
	/// </summary>
	public class MineUpgrades_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun_0 __hx_current;
		
		public MineUpgrades_Dispatch_711__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k1 = ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1)) );
			return this.Delegate(k1);
		}
		
		
		public string Delegate(string k1) {
			return k1;
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Value converter for upgradedItems tables rebuilt in Dispatch, converting with Runtime.toInt.
	/// </summary>
	public class MineUpgrades_Dispatch_711__Fun : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineUpgrades_Dispatch_711__Fun __hx_current;
		
		public MineUpgrades_Dispatch_711__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v1 = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
			return this.Delegate(v1);
		}
		
		
		public int Delegate(object v1) {
			return global::haxe.lang.Runtime.toInt(v1);
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Key converter for newItems when the MineUpgrades constructor builds it.
	/// </summary>
	public class MineUpgrades_new_711__Fun_2 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_2 __hx_current;
		
		public MineUpgrades_new_711__Fun_2() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k = ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		public string Delegate(string k) {
			return k;
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Value converter for newItems when the MineUpgrades constructor builds it.
	/// </summary>
	public class MineUpgrades_new_711__Fun_1 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_1 __hx_current;
		
		public MineUpgrades_new_711__Fun_1() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Key converter for upgradedItems when the MineUpgrades constructor builds it.
	/// </summary>
	public class MineUpgrades_new_711__Fun_0 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun_0 __hx_current;
		
		public MineUpgrades_new_711__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k1 = ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1)) );
			return this.Delegate(k1);
		}
		
		
		public string Delegate(string k1) {
			return k1;
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Value converter for upgradedItems when the MineUpgrades constructor builds it.
	/// </summary>
	public class MineUpgrades_new_711__Fun : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.MineUpgrades_new_711__Fun __hx_current;
		
		public MineUpgrades_new_711__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v1 = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
			return this.Delegate(v1);
		}
		
		
		public int Delegate(object v1) {
			return global::haxe.lang.Runtime.toInt(v1);
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Reward for a mission quest with up to three parts: a chest string, a heroPart and a
	/// resource. Any part stays null when the raw data lacks it.
	/// </summary>
	public class MissionQuestRewardState : global::lanvetor.IDispatcher {
		
		protected string _chest;
		
		protected global::lanvetor.evtedor.gameData.MissionQuestRewardState_heroPart _heroPart;
		
		protected global::lanvetor.evtedor.gameData.MissionQuestRewardState_resource _resource;
		
		/// <summary>
		/// Each part is read only if its field exists. The nested heroPart and resource classes
		/// then read their own fields without checking.
		/// </summary>
		public MissionQuestRewardState(object value) {
			if (global::haxe.root.Reflect.hasField(value, ((string) ("chest") ))) {
				// Runtime.toString converts the stored value into the chest string.
				this._chest = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chest", 1169598145, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, ((string) ("heroPart") ))) {
				this._heroPart = new global::lanvetor.evtedor.gameData.MissionQuestRewardState_heroPart(global::haxe.lang.Runtime.getField(value, "heroPart", 1472908557, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, ((string) ("resource") ))) {
				this._resource = new global::lanvetor.evtedor.gameData.MissionQuestRewardState_resource(global::haxe.lang.Runtime.getField(value, "resource", 312499406, true));
			}
			
		}
		
		
		/// <summary>
		/// Raised after resource is replaced whole; a change to its amount or type raises that
		/// object's own events instead.
		/// </summary>
		public event global::System.Action<global::lanvetor.evtedor.gameData.MissionQuestRewardState_resource> resourceChanged;
		
		
		public event global::System.Action<global::lanvetor.evtedor.gameData.MissionQuestRewardState_heroPart> heroPartChanged;
		
		
		public event global::System.Action<string> chestChanged;
		
		
		public global::lanvetor.evtedor.gameData.MissionQuestRewardState_resource resource {
			get {
				return this._get_resource();
			}
			
		}
		
		
		public global::lanvetor.evtedor.gameData.MissionQuestRewardState_heroPart heroPart {
			get {
				return this._get_heroPart();
			}
			
		}
		
		
		public string chest {
			get {
				return this._get_chest();
			}
			
		}
		
		
		/// <summary>
		/// Plain field reads; the public properties go through these getters.
		/// </summary>
		protected string _get_chest() {
			return this._chest;
		}
		
		
		protected global::lanvetor.evtedor.gameData.MissionQuestRewardState_heroPart _get_heroPart() {
			return this._heroPart;
		}
		
		
		protected global::lanvetor.evtedor.gameData.MissionQuestRewardState_resource _get_resource() {
			return this._resource;
		}
		
		
		/// <summary>
		/// chest is a leaf, while heroPart and resource forward deeper paths. Example: "resource"
		/// on top of "amount". This method pops "resource" and sees Count 1, so resource.Dispatch
		/// pops "amount", sees Count 0, stores toInt(value) and raises the resource's
		/// amountChanged, not resourceChanged.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string nextKey = ((string) (path.Pop()) );
			bool pathCompleted = ((bool) ((((int) (path.Count) ) == ((int) (((int) (0) ) ))) ) );
			switch (((string) (nextKey) )) {
				case "chest":
				{
					if (pathCompleted) {
						// Null clears the chest; any other value goes through Runtime.toString.
						this._chest = ((string) (((value == null) ? (((string) (null) )) : (global::haxe.lang.Runtime.toString(value))) ));
						if (this.chestChanged != null) {
							this.chestChanged(((string) (this._chest) ));
						}
						
					}
					 else {
						// chest is a string, so a path that goes past it is rejected with an
						// exception.
						throw new global::System.Exception(((string) ("Invalid change dispatch: chest") ));
					}
					
					break;
				}
				
				
				case "heroPart":
				{
					if (pathCompleted) {
						// Null removes the part. Otherwise a new heroPart is built, and its
						// constructor reads amount and defId from value.
						this._heroPart = ((global::lanvetor.evtedor.gameData.MissionQuestRewardState_heroPart) (((value == null) ? (((global::lanvetor.evtedor.gameData.MissionQuestRewardState_heroPart) (null) )) : (new global::lanvetor.evtedor.gameData.MissionQuestRewardState_heroPart(value))) ));
						if (this.heroPartChanged != null) {
							this.heroPartChanged(((global::lanvetor.evtedor.gameData.MissionQuestRewardState_heroPart) (this._heroPart) ));
						}
						
					}
					 else {
						// Forwards to the current heroPart, which must already exist for a nested
						// change to reach it.
						this.heroPart.Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ));
					}
					
					break;
				}
				
				
				case "resource":
				{
					if (pathCompleted) {
						// Null removes the part. Otherwise a new resource is built, and its
						// constructor reads amount and type from value.
						this._resource = ((global::lanvetor.evtedor.gameData.MissionQuestRewardState_resource) (((value == null) ? (((global::lanvetor.evtedor.gameData.MissionQuestRewardState_resource) (null) )) : (new global::lanvetor.evtedor.gameData.MissionQuestRewardState_resource(value))) ));
						if (this.resourceChanged != null) {
							this.resourceChanged(((global::lanvetor.evtedor.gameData.MissionQuestRewardState_resource) (this._resource) ));
						}
						
					}
					 else {
						// Forwards to the current resource, which must already exist for a nested
						// change.
						this.resource.Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ));
					}
					
					break;
				}
				
				
				default:
				{
					// Restores the key for an outer handler and reports the change as unhandled.
					path.Push(((string) (nextKey) ));
					return false;
				}
				
			}
			
			return true;
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Hero-part reward made of an integer amount and a defId string; both are read from the raw
	/// data without a presence check.
	/// </summary>
	public class MissionQuestRewardState_heroPart : global::lanvetor.IDispatcher {
		
		protected int _amount;
		
		protected string _defId;
		
		public MissionQuestRewardState_heroPart(object value) {
			// getField_f returns a double, and the cast to int truncates toward zero, so 3.7 gives
			// 3 and -1.5 gives -1.
			this._amount = ((int) (global::haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true)) );
			this._defId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))) );
		}
		
		
		public event global::System.Action<string> defIdChanged;
		
		
		public event global::System.Action<int> amountChanged;
		
		
		public string defId {
			get {
				return this._get_defId();
			}
			
		}
		
		
		public int amount {
			get {
				return this._get_amount();
			}
			
		}
		
		
		protected int _get_amount() {
			return this._amount;
		}
		
		
		protected string _get_defId() {
			return this._defId;
		}
		
		
		/// <summary>
		/// Both keys are leaves: each must end the path or the dispatch throws. There is no null
		/// branch, so value goes straight through toInt or toString.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string nextKey = ((string) (path.Pop()) );
			bool pathCompleted = ((bool) ((((int) (path.Count) ) == ((int) (((int) (0) ) ))) ) );
			switch (((string) (nextKey) )) {
				case "amount":
				{
					if (pathCompleted) {
						// Runtime.toInt converts the new value before amountChanged reports it.
						this._amount = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.amountChanged != null) {
							this.amountChanged(((int) (this._amount) ));
						}
						
					}
					 else {
						throw new global::System.Exception(((string) ("Invalid change dispatch: amount") ));
					}
					
					break;
				}
				
				
				case "defId":
				{
					if (pathCompleted) {
						this._defId = ((string) (global::haxe.lang.Runtime.toString(value)) );
						if (this.defIdChanged != null) {
							this.defIdChanged(((string) (this._defId) ));
						}
						
					}
					 else {
						throw new global::System.Exception(((string) ("Invalid change dispatch: defId") ));
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(((string) (nextKey) ));
					return false;
				}
				
			}
			
			return true;
		}
		
	}
	
	
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Resource reward made of an integer amount and a type string, both read without a presence
	/// check.
	/// </summary>
	public class MissionQuestRewardState_resource : global::lanvetor.IDispatcher {
		
		protected int _amount;
		
		protected string _type;
		
		public MissionQuestRewardState_resource(object value) {
			// Same double-to-int truncation as the heroPart amount: 2.9 is stored as 2.
			this._amount = ((int) (global::haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true)) );
			this._type = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true))) );
		}
		
		
		public event global::System.Action<string> typeChanged;
		
		
		public event global::System.Action<int> amountChanged;
		
		
		public string type {
			get {
				return this._get_type();
			}
			
		}
		
		
		public int amount {
			get {
				return this._get_amount();
			}
			
		}
		
		
		protected int _get_amount() {
			return this._amount;
		}
		
		
		protected string _get_type() {
			return this._type;
		}
		
		
		/// <summary>
		/// Same routing as the heroPart version, with type in place of defId; both keys must end
		/// the path.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string nextKey = ((string) (path.Pop()) );
			bool pathCompleted = ((bool) ((((int) (path.Count) ) == ((int) (((int) (0) ) ))) ) );
			switch (((string) (nextKey) )) {
				case "amount":
				{
					if (pathCompleted) {
						this._amount = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.amountChanged != null) {
							this.amountChanged(((int) (this._amount) ));
						}
						
					}
					 else {
						throw new global::System.Exception(((string) ("Invalid change dispatch: amount") ));
					}
					
					break;
				}
				
				
				case "type":
				{
					if (pathCompleted) {
						this._type = ((string) (global::haxe.lang.Runtime.toString(value)) );
						if (this.typeChanged != null) {
							this.typeChanged(((string) (this._type) ));
						}
						
					}
					 else {
						throw new global::System.Exception(((string) ("Invalid change dispatch: type") ));
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(((string) (nextKey) ));
					return false;
				}
				
			}
			
			return true;
		}
		
	}
	
	
}
