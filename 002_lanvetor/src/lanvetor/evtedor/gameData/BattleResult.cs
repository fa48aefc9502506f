/*
 * Holds a battle outcome: a time value and a damage map keyed by integers. Both are read from a
 * dynamic object and updated later through path-based Dispatch calls. The damage map is a
 * DispatchingDictionary built from two small function objects. One parses string keys into ints,
 * and the other converts raw values into ints. Each function object is created once and cached in
 * a static field, then reused by later constructions and dispatches. A full replacement of damage
 * rebuilds the dictionary, while a longer path is forwarded into it.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class BattleResult : IDispatcher {
		/// <summary>
		/// Keys are ints parsed from the source object's string keys, and values are converted with
		/// the runtime int conversion.
		/// </summary>
		protected DispatchingDictionary<int, int, int?> _damage;

		/// <summary>
		/// Stored as a double exactly as read. The code applies no unit or range check.
		/// </summary>
		protected double _time;

		/// <summary>
		/// Unlike the optional fields elsewhere, damage and time are read with no Reflect.hasField
		/// check, so the source object is expected to carry both.
		/// </summary>
		public BattleResult (object value) : base() {
			global::lanvetor.evtedor.gameData.BattleResult  gr = ( this );
			global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun_0 f;
			// The static __hx_current slot holds one shared parser instance. The first
			// construction creates it, and later ones reuse it.
			if (( global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun_0.__hx_current != null )) {
				f = global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun_0.__hx_current;
			}
			 else {
				f = new global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun_0();
				global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun_0.__hx_current = f;
			}
			
			// The delegate binds the cached instance's typed Delegate method, so the dictionary
			// calls it directly with a string key.
			Func<string, int> keyParser = new Func<string, int>(f.Delegate);
			global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun default1;
			if (( global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun.__hx_current != null )) {
				default1 = global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun.__hx_current;
			}
			 else {
				default1 = new global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun();
				global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun.__hx_current = default1;
			}
			
			// The third argument is the raw damage object, which the dictionary reads using the
			// parser and the converter.
			gr._damage = new DispatchingDictionary<int, int, int?>(keyParser, new Func<object, int>(default1.Delegate), global::haxe.lang.Runtime.getField(value, "damage", 501518447, true));
			// getField_f returns the field as a double, so time is stored without going through an
			// object.
			this._time = global::haxe.lang.Runtime.getField_f(value, "time", 1291635725, true);
		}
		
		
		public event Action<double> timeChanged;
		
		public event Action<global::lanvetor.DispatchingDictionary<int, int, int?>> damageChanged;
		
		public double time { get {
			return this._get_time();
		}}
		
		public global::lanvetor.DispatchingDictionary<int, int, int?> damage { get {
			return this._get_damage();
		}}
		
		
		protected global::lanvetor.DispatchingDictionary<int, int, int?> _get_damage() {
			return this._damage;
		}
		
		
		protected double _get_time() {
			return this._time;
		}
		
		/// <summary>
		/// The path handling matches the other data classes: one segment is popped per level, and
		/// unknown keys are pushed back with false returned.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string key = ((string) (path.Pop()) );
			bool isFinal = ( path.Count > 0 );
			switch (key) {
				case "damage":{
					if ( ! ( isFinal ) ) {
						global::lanvetor.evtedor.gameData.BattleResult  gr = ( this );
						global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun_0 f;
						if (( global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun_0.__hx_current != null )) {
							f = global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun_0.__hx_current;
						}
						 else {
							f = new global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun_0();
							global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun_0.__hx_current = f;
						}
						
						Func<string, int> keyParser = new Func<string, int>(f.Delegate);
						global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun default1;
						if (( global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun.__hx_current != null )) {
							default1 = global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun.__hx_current;
						}
						 else {
							default1 = new global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun();
							global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun.__hx_current = default1;
						}
						
						// Damage has no null branch here, so a null value is passed on to the
						// dictionary constructor unchanged.
						gr._damage = new DispatchingDictionary<int, int, int?>(keyParser, new Func<object, int>(default1.Delegate), value);
						if (( this.damageChanged != null )) {
							this.damageChanged(this._damage);
						}
						
					}
					  else {
						// A longer path such as ["damage", "3"] reaches the dictionary with "3"
						// still on the stack, so a single entry changes without a rebuild.
						this.damage.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "time":{
					if ( ! ( isFinal ) ) {
						this._time = global::haxe.lang.Runtime.toDouble(value);
						if (( this.timeChanged != null )) {
							this.timeChanged(this._time);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: time");
					}
					
					break;
				}
				
				
				default:{
					path.Push(key);
					return false;
				}
				
			}
			
			return true;
		}
	}
	
	
	/// <summary>
	/// Parses a string key into an int for the damage dictionary rebuilt in Dispatch. It mirrors
	/// the parser the constructor uses.
	/// </summary>
	public class BattleResult_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		/// <summary>
		/// The expression (1 + 1) - 1 evaluates to 1, so this is base(1, 1). Classes built with
		/// that second argument override the double-returning invoke.
		/// </summary>
		public BattleResult_Dispatch_711__Fun_0() : base(( (( 1 + 1 )) - 1 ), 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// When the dynamic slot holds Runtime.undefined, the argument arrived in the numeric
			// slot and is turned into a string first. For example, 7.0 becomes a string before
			// parsing.
			string Delegate = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((string) (global::haxe.lang.Runtime.toString(__fn_float1)) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) )  );
			return ((double) (this.Delegate(((string) (Delegate) ))) );
		}
		
		
		public int Delegate(string k) {
			// Std.parseInt converts the text to an int; for example "12" gives 12.
			return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k))) );
		}
		
		
		/// <summary>
		/// A single shared instance, filled lazily by whichever caller first finds it null.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun_0 __hx_current;
	}
	
	
	public class BattleResult_Dispatch_711__Fun : global::haxe.lang.Function {
		
		public BattleResult_Dispatch_711__Fun() : base(( (( 1 + 1 )) - 1 ), 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) )  );
			return ((double) (this.Delegate(((object) (v) ))) );
		}
		
		
		/// <summary>
		/// Converts a raw damage value to an int with the runtime conversion, for example a boxed 5
		/// gives 5.
		/// </summary>
		public int Delegate(object v) {
			return ((int) (global::haxe.lang.Runtime.toInt(v)) );
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleResult_Dispatch_711__Fun __hx_current;
	}
	
	
	public class BattleResult_new_711__Fun_0 : global::haxe.lang.Function {
		
		public BattleResult_new_711__Fun_0() : base(( (( 1 + 1 )) - 1 ), 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string Delegate = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((string) (global::haxe.lang.Runtime.toString(__fn_float1)) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) )  );
			return ((double) (this.Delegate(((string) (Delegate) ))) );
		}
		
		
		/// <summary>
		/// Same parsing as the Dispatch parser, used only while constructing.
		/// </summary>
		public int Delegate(string k) {
			return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k))) );
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun_0 __hx_current;
	}
	
	
	public class BattleResult_new_711__Fun : global::haxe.lang.Function {
		
		public BattleResult_new_711__Fun() : base(( (( 1 + 1 )) - 1 ), 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) )  );
			return ((double) (this.Delegate(((object) (v) ))) );
		}
		
		
		public int Delegate(object v) {
			// Value converter used only while constructing.
			return ((int) (global::haxe.lang.Runtime.toInt(v)) );
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleResult_new_711__Fun __hx_current;
	}
}
