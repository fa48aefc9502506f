/*
 * Holds a battle's saved damage state as four optional fields and keeps it current through
 * path-based change updates. The constructor builds each field from a raw object when present.
 * Dispatch then pops the top segment of a path stack: a bare field name replaces that field and
 * raises its change event, and a longer path is handed to that field's dictionary. The helper
 * function classes supply key and value converters to the dictionaries, each as a lazily created
 * singleton. There are two matching sets, one used by the constructor and one by Dispatch.
 */
using System;
using System.Collections.Generic;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Implements IDispatcher through Dispatch below, which reports whether the top path segment
	/// named one of these four fields.
	/// </summary>
	public class BattleSavedDamage : global::lanvetor.IDispatcher {
		
		/// <summary>
		/// Builds the initial state only. No change event is raised here, since a handler can only
		/// be attached once the object exists.
		/// </summary>
		public BattleSavedDamage(object value) {
			// Each field is optional. An absent field leaves its backing member null, and the
			// property then returns null rather than an empty dictionary.
			if (global::haxe.root.Reflect.hasField(value, "actionCastCount")) {
				// Two levels: string keys map to inner dictionaries keyed by int, whose values are
				// ints. The inner dictionaries are built by the Fun_3 factory.
				this._actionCastCount = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, int?>, global::lanvetor.DispatchingDictionary<int, int, int?>>(new global::System.Func<string, string>((global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_6.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_6.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_6())).Delegate), new global::System.Func<object, global::lanvetor.DispatchingDictionary<int, int, int?>>((global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_3.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_3.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_3())).Delegate), global::haxe.lang.Runtime.getField(value, "actionCastCount", 502415098, true));
			}
			
			// An energy of 0 in the data is stored as 0, not null. Only an absent field leaves
			// energy null.
			if (global::haxe.root.Reflect.hasField(value, "energy")) {
				// Read through getField and toInt rather than getField_f, so the value lands in a
				// nullable int.
				this._energy = ((int?) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "energy", 2067310792, true))) );
			}
			
			// Values go through toInt in the Fun_1 converter, so a raw 250 is stored as 250.
			if (global::haxe.root.Reflect.hasField(value, "heroDamage")) {
				// The key function returns the string unchanged, so hero keys keep their raw text
				// form.
				this._heroDamage = new global::lanvetor.DispatchingDictionary<string, int, int?>(new global::System.Func<string, string>((global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_2.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_2.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_2())).Delegate), new global::System.Func<object, int>((global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_1.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_1.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_1())).Delegate), global::haxe.lang.Runtime.getField(value, "heroDamage", 708670473, true));
			}
			
			// Keys that parse to the same int, such as "7" and "07", map to the same int key. This
			// class does not decide which value is kept.
			if (global::haxe.root.Reflect.hasField(value, "mapItemDamage")) {
				// Keys arrive as strings and are parsed to int with Std.parseInt, so "12" becomes
				// 12.
				this._mapItemDamage = new global::lanvetor.DispatchingDictionary<int, int, int?>(new global::System.Func<string, int>((global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_0())).Delegate), new global::System.Func<object, int>((global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun())).Delegate), global::haxe.lang.Runtime.getField(value, "mapItemDamage", 7357342, true));
			}
			
		}
		
		
		/// <summary>
		/// Outer keys are raw strings, and each inner map is keyed and valued by int. The field is
		/// null when the data lacked it or a null update cleared it.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, int?>, global::lanvetor.DispatchingDictionary<int, int, int?>> _actionCastCount;
		
		/// <summary>
		/// Null both before any energy arrived and after a clearing update. Zero is a real value.
		/// </summary>
		protected int? _energy;
		
		/// <summary>
		/// String-keyed damage values. A bare update swaps in a whole new instance rather than
		/// editing this one.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, int, int?> _heroDamage;
		
		/// <summary>
		/// Damage keyed by parsed int. The same replace-or-forward rule in Dispatch applies.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<int, int, int?> _mapItemDamage;
		
		/// <summary>
		/// Read this again after mapItemDamageChanged fires rather than caching it, because a bare
		/// update swaps in a new instance.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<int, int, int?> mapItemDamage {
			get {
				return this._get_mapItemDamage();
			}
		}
		
		
		/// <summary>
		/// A plain read of the backing field with no lazy creation, so it returns null whenever the
		/// field is unset.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<int, int, int?> _get_mapItemDamage() {
			return this._mapItemDamage;
		}
		
		
		/// <summary>
		/// Dispatch also forwards deeper paths through this property, so a null here makes that
		/// forward fail.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, int, int?> heroDamage {
			get {
				return this._get_heroDamage();
			}
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, int?> _get_heroDamage() {
			return this._heroDamage;
		}
		
		
		/// <summary>
		/// Raised only from Dispatch after mapItemDamage is replaced. It receives the new value,
		/// which is null when the update cleared the field.
		/// </summary>
		public event global::System.Action<global::lanvetor.DispatchingDictionary<int, int, int?>> mapItemDamageChanged;
		
		private static global::System.Collections.Generic.Dictionary<string, int> __hx_string_to_id_BattleSavedDamage__;
		
		/// <summary>
		/// Receives the replacement heroDamage dictionary, or null after a clearing update.
		/// </summary>
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, int?>> heroDamageChanged;
		
		/// <summary>
		/// HasValue is false both before any energy arrived and after a null update.
		/// </summary>
		public int? energy {
			get {
				return this._get_energy();
			}
		}
		
		
		protected int? _get_energy() {
			return this._energy;
		}
		
		
		/// <summary>
		/// Each outer entry is an int-to-int dictionary built by the Fun_3 factory of whichever set
		/// created it.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, int?>, global::lanvetor.DispatchingDictionary<int, int, int?>> actionCastCount {
			get {
				return this._get_actionCastCount();
			}
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, int?>, global::lanvetor.DispatchingDictionary<int, int, int?>> _get_actionCastCount() {
			return this._actionCastCount;
		}
		
		
		/// <summary>
		/// Raised after every bare energy update, even when the new value equals the old one, since
		/// Dispatch never compares them.
		/// </summary>
		public event global::System.Action<int?> energyChanged;
		
		/// <summary>
		/// Receives the freshly built outer dictionary, or null when the update cleared it.
		/// </summary>
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, int?>, global::lanvetor.DispatchingDictionary<int, int, int?>>> actionCastCountChanged;
		
		/// <summary>
		/// A leaf segment replaces the whole field, and a null value clears it. A deeper path is
		/// forwarded to the current dictionary, and no change event is raised here.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// Pop removes the top segment first. An empty stack makes Pop throw
			// InvalidOperationException before any field is touched.
			string _g = path.Pop();
			// Tells a bare field update apart from a nested one. With "heroDamage" on top and "h1"
			// below, one segment remains after the pop, so the update is forwarded.
			bool _g1 = (path.Count > 0);
			// Matching is exact and case-sensitive, so "Energy" falls through to the default
			// branch.
			switch (_g) {
				case "actionCastCount":
				{
					// Bare update: value is the raw data for the whole field.
					if (! _g1) {
						// Whole replacement builds a fresh dictionary, so any handler attached to
						// the old instance stays on the old one.
						this._actionCastCount = ( (( value == null )) ? (( global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, int?>, global::lanvetor.DispatchingDictionary<int, int, int?>> )(null)) : (new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, int?>, global::lanvetor.DispatchingDictionary<int, int, int?>>(new global::System.Func<string, string>((global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_6.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_6.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_6())).Delegate), new global::System.Func<object, global::lanvetor.DispatchingDictionary<int, int, int?>>((global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_3.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_3.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_3())).Delegate), value)) );
						// The handler is copied into a local before the null test, so the test and
						// the call use the same delegate even if the event is unsubscribed in
						// between.
						global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, int?>, global::lanvetor.DispatchingDictionary<int, int, int?>>> _g2 = this.actionCastCountChanged;
						if (( _g2 != null )) {
							// Handlers run after the field is assigned, so a handler reading
							// actionCastCount sees the new value.
							_g2(this._actionCastCount);
						}
					}
					else {
						// Calls through the property without a null check, so a nested update on a
						// field that was never set or was cleared to null throws.
						this.actionCastCount.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "energy":
				{
					if (! _g1) {
						// Only a null value clears energy. Any other value goes through toInt.
						this._energy = ( (( value == null )) ? (( int? )(null)) : (global::haxe.lang.Runtime.toInt(value)) );
						global::System.Action<int?> _g2 = this.energyChanged;
						if (( _g2 != null )) {
							// A handler that throws escapes Dispatch after the field has already
							// changed, so the new value stays in place.
							_g2(this._energy);
						}
					}
					else {
						// Energy is a scalar, so a path that goes deeper than it cannot be routed
						// and is rejected.
						throw new global::System.Exception("Invalid change dispatch: energy");
					}
					
					break;
				}
				
				
				// Same replace-or-forward shape as actionCastCount, but with a flat string-to-int
				// dictionary.
				case "heroDamage":
				{
					if (! _g1) {
						// A null value clears the map. Any other value is wrapped anew with the
						// Dispatch-side Fun_2 key and Fun_1 value converters.
						this._heroDamage = ( (( value == null )) ? (( global::lanvetor.DispatchingDictionary<string, int, int?> )(null)) : (new global::lanvetor.DispatchingDictionary<string, int, int?>(new global::System.Func<string, string>((global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_2.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_2.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_2())).Delegate), new global::System.Func<object, int>((global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_1.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_1.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_1())).Delegate), value)) );
						global::System.Action<global::lanvetor.DispatchingDictionary<string, int, int?>> _g2 = this.heroDamageChanged;
						if (( _g2 != null )) {
							_g2(this._heroDamage);
						}
					}
					else {
						// As with actionCastCount, this forward has no null check. The stack
						// passed on still holds the remaining segments.
						this.heroDamage.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "mapItemDamage":
				{
					if (! _g1) {
						// Rebuilt with the Dispatch-side Fun_0 key parser and Fun value converter,
						// so key "12" again becomes 12.
						this._mapItemDamage = ( (( value == null )) ? (( global::lanvetor.DispatchingDictionary<int, int, int?> )(null)) : (new global::lanvetor.DispatchingDictionary<int, int, int?>(new global::System.Func<string, int>((global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_0())).Delegate), new global::System.Func<object, int>((global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun())).Delegate), value)) );
						global::System.Action<global::lanvetor.DispatchingDictionary<int, int, int?>> _g2 = this.mapItemDamageChanged;
						if (( _g2 != null )) {
							_g2(this._mapItemDamage);
						}
					}
					else {
						// Forwarded unchanged. A null mapItemDamage makes this call throw, as in
						// the other nested branches.
						this.mapItemDamage.Dispatch(path, value);
					}
					
					break;
				}
				
				
				default:
				{
					// Puts the segment back so the caller sees an unchanged stack when no field
					// matched.
					path.Push(_g);
					// false tells the caller that no field here matched, and the stack is as it
					// was on entry.
					return false;
				}
				
			}
			
			// true means a field matched, even when the update was forwarded. The result of the
			// forwarded Dispatch is not checked.
			return true;
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// A cached identity key function; the __hx_current singleton is created on first use and then
	/// reused by every dispatch.
	/// </summary>
	public class BattleSavedDamage_Dispatch_711__Fun_6 : global::haxe.lang.Function {
		/// <summary>
		/// base(1, 0) pairs with the object-returning __hx_invoke1_o override below, unlike the
		/// base(1, 1) helpers that override __hx_invoke1_f.
		/// </summary>
		public BattleSavedDamage_Dispatch_711__Fun_6() : base(1, 0) {
		}
		
		
		/// <summary>
		/// Set on first use by the ?? assignment at each call site and never reset here. The class
		/// holds no instance state, so any instance created behaves the same.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_6 __hx_current;
		
		/// <summary>
		/// Dynamic call path: converts the single argument to a string, then defers to Delegate.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A missing dynamic argument means the caller passed the value in the float slot, so
			// that number is stringified instead.
			string k = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		/// <summary>
		/// Typed path, wrapped as Func&lt;string, string&gt; by Dispatch. The key comes back
		/// unchanged.
		/// </summary>
		public string Delegate(string k) {
			return k;
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Base(1, 1) marks a function with a numeric result. The int result is widened to double
	/// through __hx_invoke1_f.
	/// </summary>
	public class BattleSavedDamage_Dispatch_711__Fun_5 : global::haxe.lang.Function {
		public BattleSavedDamage_Dispatch_711__Fun_5() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_5 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k1 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (this.Delegate(k1)) );
		}
		
		
		/// <summary>
		/// Parses an inner key such as "3" to 3. A string that does not parse makes parseInt return
		/// null, and how toInt then treats it is left to the runtime.
		/// </summary>
		public int Delegate(string k1) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k1));
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Value converter for the inner maps of actionCastCount. It turns each raw count into an int,
	/// so a raw 3 becomes 3.
	/// </summary>
	public class BattleSavedDamage_Dispatch_711__Fun_4 : global::haxe.lang.Function {
		public BattleSavedDamage_Dispatch_711__Fun_4() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_4 __hx_current;
		
		/// <summary>
		/// The dynamic path widens the converted int back to double, matching the numeric base(1,
		/// 1) form.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v1 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((double) (this.Delegate(v1)) );
		}
		
		
		/// <summary>
		/// Typed path, wrapped as Func&lt;object, int&gt; by Fun_3.
		/// </summary>
		public int Delegate(object v1) {
			return global::haxe.lang.Runtime.toInt(v1);
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Factory for the inner int-to-int dictionaries of actionCastCount. It pairs the parse-int key
	/// function (Fun_5) with the toInt value function (Fun_4).
	/// </summary>
	public class BattleSavedDamage_Dispatch_711__Fun_3 : global::haxe.lang.Function {
		public BattleSavedDamage_Dispatch_711__Fun_3() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_3 __hx_current;
		
		/// <summary>
		/// The dynamic path returns the new inner dictionary as an object.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return this.Delegate(v);
		}
		
		
		/// <summary>
		/// Builds a fresh inner dictionary for every outer entry. Only the converters are shared
		/// singletons; the dictionaries are not.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<int, int, int?> Delegate(object v) {
			return new global::lanvetor.DispatchingDictionary<int, int, int?>(new global::System.Func<string, int>((global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_5.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_5.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_5())).Delegate), new global::System.Func<object, int>((global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_4.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_4.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_4())).Delegate), v);
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Key function for heroDamage, which keeps keys as strings.
	/// </summary>
	public class BattleSavedDamage_Dispatch_711__Fun_2 : global::haxe.lang.Function {
		public BattleSavedDamage_Dispatch_711__Fun_2() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_2 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k2 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k2);
		}
		
		
		/// <summary>
		/// Keys keep their exact text, so "A1" and "a1" stay separate entries.
		/// </summary>
		public string Delegate(string k2) {
			return k2;
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Value converter for heroDamage. It turns each raw damage into an int with toInt.
	/// </summary>
	public class BattleSavedDamage_Dispatch_711__Fun_1 : global::haxe.lang.Function {
		public BattleSavedDamage_Dispatch_711__Fun_1() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_1 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v2 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((double) (this.Delegate(v2)) );
		}
		
		
		/// <summary>
		/// Typed path, used as the Func&lt;object, int&gt; of heroDamage in Dispatch.
		/// </summary>
		public int Delegate(object v2) {
			return global::haxe.lang.Runtime.toInt(v2);
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Key function for mapItemDamage. It parses the string key to int, so "7" becomes 7.
	/// </summary>
	public class BattleSavedDamage_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		public BattleSavedDamage_Dispatch_711__Fun_0() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun_0 __hx_current;
		
		/// <summary>
		/// The dynamic path returns the parsed key widened to double, so "7" yields 7.0.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k3 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (this.Delegate(k3)) );
		}
		
		
		public int Delegate(string k3) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k3));
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Value converter for mapItemDamage. It turns each raw damage into an int with toInt.
	/// </summary>
	public class BattleSavedDamage_Dispatch_711__Fun : global::haxe.lang.Function {
		public BattleSavedDamage_Dispatch_711__Fun() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_Dispatch_711__Fun __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v3 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((double) (this.Delegate(v3)) );
		}
		
		
		/// <summary>
		/// Same conversion as Fun_1 and Fun_4, but each is its own class with its own singleton.
		/// </summary>
		public int Delegate(object v3) {
			return global::haxe.lang.Runtime.toInt(v3);
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// These constructor-side functions repeat the Dispatch_711 set one for one. Keep both sets in
	/// step, or models built at first load and models rebuilt by a change update will convert keys
	/// and values differently.
	/// </summary>
	public class BattleSavedDamage_new_711__Fun_6 : global::haxe.lang.Function {
		public BattleSavedDamage_new_711__Fun_6() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_6 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		/// <summary>
		/// Used by the constructor for actionCastCount outer keys, and returns them unchanged like
		/// its Dispatch-side twin.
		/// </summary>
		public string Delegate(string k) {
			return k;
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Constructor-side key parser for inner actionCastCount keys, so "2" becomes 2, matching
	/// Dispatch_711__Fun_5.
	/// </summary>
	public class BattleSavedDamage_new_711__Fun_5 : global::haxe.lang.Function {
		public BattleSavedDamage_new_711__Fun_5() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_5 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k1 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (this.Delegate(k1)) );
		}
		
		
		public int Delegate(string k1) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k1));
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Constructor-side value converter for inner actionCastCount counts, matching
	/// Dispatch_711__Fun_4.
	/// </summary>
	public class BattleSavedDamage_new_711__Fun_4 : global::haxe.lang.Function {
		public BattleSavedDamage_new_711__Fun_4() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_4 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v1 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((double) (this.Delegate(v1)) );
		}
		
		
		public int Delegate(object v1) {
			return global::haxe.lang.Runtime.toInt(v1);
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Constructor-side factory for inner actionCastCount maps. Its converters come only from the
	/// new_711 Fun_5 and Fun_4 singletons.
	/// </summary>
	public class BattleSavedDamage_new_711__Fun_3 : global::haxe.lang.Function {
		public BattleSavedDamage_new_711__Fun_3() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_3 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return this.Delegate(v);
		}
		
		
		/// <summary>
		/// Each call yields a new inner dictionary, so two outer entries never share one.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<int, int, int?> Delegate(object v) {
			return new global::lanvetor.DispatchingDictionary<int, int, int?>(new global::System.Func<string, int>((global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_5.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_5.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_5())).Delegate), new global::System.Func<object, int>((global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_4.__hx_current ?? (global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_4.__hx_current = new global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_4())).Delegate), v);
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Constructor-side key function for heroDamage. It returns the key unchanged.
	/// </summary>
	public class BattleSavedDamage_new_711__Fun_2 : global::haxe.lang.Function {
		public BattleSavedDamage_new_711__Fun_2() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_2 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k2 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k2);
		}
		
		
		public string Delegate(string k2) {
			return k2;
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Constructor-side value converter for heroDamage, applying toInt like Dispatch_711__Fun_1.
	/// </summary>
	public class BattleSavedDamage_new_711__Fun_1 : global::haxe.lang.Function {
		public BattleSavedDamage_new_711__Fun_1() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_1 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v2 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((double) (this.Delegate(v2)) );
		}
		
		
		public int Delegate(object v2) {
			return global::haxe.lang.Runtime.toInt(v2);
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Constructor-side key parser for mapItemDamage, matching Dispatch_711__Fun_0.
	/// </summary>
	public class BattleSavedDamage_new_711__Fun_0 : global::haxe.lang.Function {
		public BattleSavedDamage_new_711__Fun_0() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun_0 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k3 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (this.Delegate(k3)) );
		}
		
		
		/// <summary>
		/// Parsing here keeps map item keys as ints in both freshly built and dispatched models.
		/// </summary>
		public int Delegate(string k3) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k3));
		}
	}
}


namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Constructor-side value converter for mapItemDamage. Its toInt matches Dispatch_711__Fun.
	/// </summary>
	public class BattleSavedDamage_new_711__Fun : global::haxe.lang.Function {
		public BattleSavedDamage_new_711__Fun() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleSavedDamage_new_711__Fun __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v3 = ( (( global::haxe.lang.Runtime.undefined == __fn_dyn1 )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((double) (this.Delegate(v3)) );
		}
		
		
		/// <summary>
		/// An edit here that is not mirrored in Dispatch_711__Fun affects only maps built by the
		/// constructor.
		/// </summary>
		public int Delegate(object v3) {
			return global::haxe.lang.Runtime.toInt(v3);
		}
	}
}
