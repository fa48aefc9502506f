/*
 * These classes are one-argument callable objects for the haxe runtime. Each one turns a single
 * raw dynamic value into one typed result: a text key passed through unchanged, an int parsed from
 * a text key, an int or double value, a new game-data object, or a whole DispatchingDictionary.
 * Each __hx_invoke1 method unpacks the runtime's split argument and forwards it to Delegate. The
 * dictionary builders (Fun_78, Fun_77, Fun_67, Fun_63 and Fun_51) fetch a key converter and a
 * value converter through the static __hx_current fields, creating each on first use. They then
 * hand both Delegate methods, as Func objects, to DispatchingDictionary together with the raw
 * data. Fun_77 uses Fun_78 as its value converter, so two-level data becomes a lookup whose values
 * are lookups.
 */
using System;

namespace lanvetor.evtedor.gameData {

/// <summary>
/// This is a key converter that hands back its text argument unchanged. Its only state is the
/// class-wide cached instance, and each call depends on the argument alone.
/// </summary>
public class PlayerData_Dispatch_711__Fun_92 : haxe.lang.Function {
	
	/// <summary>
	/// This holds the single shared instance, created lazily by whichever converter first needs it.
	/// </summary>
	public static PlayerData_Dispatch_711__Fun_92 __hx_current;
	/// <summary>
	/// The first base argument is the arity, one. The 0 means the object-returning entry point is
	/// the one this class supplies.
	/// </summary>
	public PlayerData_Dispatch_711__Fun_92():base(1, 0) { }
	
	/// <summary>
	/// Only the object-returning entry point is overridden, which matches the 0 passed to the base
	/// constructor.
	/// </summary>
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		// A one-argument call arrives either as a raw double in the float slot or as a boxed value
		// in the object slot. The undefined marker in the object slot means the float slot holds
		// the real argument. That is why a numeric key is turned into its text form here, for
		// example 7.0 becoming the runtime's string for 7.
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		// The object-slot branch also goes through Runtime.toString, so a boxed non-string key
		// still reaches Delegate as text.
		return this.Delegate(((string) (a) ));
	}
	
	
	/// <summary>
	/// This key converter is an identity on the text produced by the invoke method above, so
	/// numeric keys arrive as their text form.
	/// </summary>
	public   string Delegate(string k){
		return ((string) (k) );
	}
	
}


/// <summary>
/// This is a value converter that wraps one raw entry in a new AchievementState. It keeps no state
/// beyond the shared __hx_current instance.
/// </summary>
public class PlayerData_Dispatch_711__Fun_91 : haxe.lang.Function {
	
	/// <summary>
	/// This stays null until code assigns an instance to it. Builders in this file that need a
	/// converter read such a field first and create the instance only when it is still null.
	/// </summary>
	public static PlayerData_Dispatch_711__Fun_91 __hx_current;
	public PlayerData_Dispatch_711__Fun_91():base(1, 0) { }
	
	/// <summary>
	/// Here the object slot is passed through untouched, without the toString step that the key
	/// converters apply.
	/// </summary>
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		// The value is not converted here. When the float slot is in use, the double is boxed so
		// the constructor called by Delegate always receives an object.
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   global::lanvetor.evtedor.gameData.AchievementState Delegate(object v){
		// A new AchievementState is built from the raw value for every call, and nothing is cached
		// per value.
		return new global::lanvetor.evtedor.gameData.AchievementState(((object) (v) ));
	}
	
}


/// <summary>
/// This is another text-key converter with the same unpack-then-return-unchanged behaviour as
/// Fun_92.
/// </summary>
public class PlayerData_Dispatch_711__Fun_90 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_90 __hx_current;
	public PlayerData_Dispatch_711__Fun_90():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		// With the undefined marker in the object slot, the double in the float slot is boxed and
		// turned into text. Any other argument is turned into text directly.
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k1){
		return ((string) (k1) );
	}
	
}


/// <summary>
/// This is a value converter whose Delegate wraps each raw entry in a new ResearchItem.
/// </summary>
public class PlayerData_Dispatch_711__Fun_89 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_89 __hx_current;
	public PlayerData_Dispatch_711__Fun_89():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		// A double in the float slot is boxed here so that Delegate always receives an object.
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   global::lanvetor.evtedor.gameData.ResearchItem Delegate(object v1){
		// A new ResearchItem is built from each raw value.
		return new global::lanvetor.evtedor.gameData.ResearchItem(((object) (v1) ));
	}
	
}


/// <summary>
/// This is a key converter from text to int. It runs the text through Std.parseInt and then
/// Runtime.toInt.
/// </summary>
public class PlayerData_Dispatch_711__Fun_88 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_88 __hx_current;
	/// <summary>
	/// The second base argument is 1 because this class overrides the double-returning entry point,
	/// __hx_invoke1_f. The int from Delegate is widened to a double on the way out.
	/// </summary>
	public PlayerData_Dispatch_711__Fun_88():base(1, 1) { }
	
	/// <summary>
	/// The key is made into text before parsing, even when it arrives as a double. For example, the
	/// boxed key "42" becomes the text "42", parses to 42, and is returned as 42.0 through this
	/// double entry point.
	/// </summary>
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   int Delegate(string k2){
		// Std.parseInt reads a leading integer from the key, so "42" gives 42. When no digits lead
		// the key, it returns null, and the result is then whatever Runtime.toInt makes of that
		// null. Keys that do not parse can therefore collide with a real numeric key.
		return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(((string) (k2) )));
	}
	
}


/// <summary>
/// This is a value converter whose Delegate builds a new BattleReport from each raw entry.
/// </summary>
public class PlayerData_Dispatch_711__Fun_87 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_87 __hx_current;
	public PlayerData_Dispatch_711__Fun_87():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   global::lanvetor.evtedor.battleReport.BattleReport Delegate(object v2){
		// A new BattleReport is built from each raw value.
		return new global::lanvetor.evtedor.battleReport.BattleReport(((object) (v2) ));
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_86 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_86 __hx_current;
	public PlayerData_Dispatch_711__Fun_86():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k3){
		return ((string) (k3) );
	}
	
}


/// <summary>
/// This is a value converter to double. It uses the double-returning entry point, so base is given
/// 1 as its second argument.
/// </summary>
public class PlayerData_Dispatch_711__Fun_85 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_85 __hx_current;
	public PlayerData_Dispatch_711__Fun_85():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   double Delegate(object v3){
		// Numbers stored as ints or doubles are both read as doubles here, with no rounding.
		return global::haxe.lang.Runtime.toDouble(((object) (v3) ));
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_84 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_84 __hx_current;
	public PlayerData_Dispatch_711__Fun_84():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k4){
		return ((string) (k4) );
	}
	
}


/// <summary>
/// This is a value converter to double, built the same way as Fun_85.
/// </summary>
public class PlayerData_Dispatch_711__Fun_83 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_83 __hx_current;
	public PlayerData_Dispatch_711__Fun_83():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   double Delegate(object v4){
		return global::haxe.lang.Runtime.toDouble(((object) (v4) ));
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_82 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_82 __hx_current;
	public PlayerData_Dispatch_711__Fun_82():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k5){
		return ((string) (k5) );
	}
	
}


/// <summary>
/// This is the int-key converter that Fun_77 uses for its outer lookup. It runs the text through
/// Std.parseInt and then Runtime.toInt.
/// </summary>
public class PlayerData_Dispatch_711__Fun_81 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_81 __hx_current;
	public PlayerData_Dispatch_711__Fun_81():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		// A numeric key in the float slot becomes the runtime's text for that number before
		// Std.parseInt reads it.
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   int Delegate(string k6){
		return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(((string) (k6) )));
	}
	
}


/// <summary>
/// This is the text-key converter that Fun_78 passes as the key side of its lookup. It returns its
/// argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_80 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_80 __hx_current;
	public PlayerData_Dispatch_711__Fun_80():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		// The lookup built by Fun_78 therefore always receives its keys as text, whichever
		// argument slot they arrive in.
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k7){
		return ((string) (k7) );
	}
	
}


/// <summary>
/// This is the int-value converter that Fun_78 passes as the value side of its lookup.
/// </summary>
public class PlayerData_Dispatch_711__Fun_79 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_79 __hx_current;
	public PlayerData_Dispatch_711__Fun_79():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		// The int from Delegate is widened to a double on the way out, because this class
		// overrides the double-returning entry point.
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   int Delegate(object v7){
		// Runtime.toInt is applied to the raw value, so a stored double is narrowed to an int
		// rather than kept as a double.
		return global::haxe.lang.Runtime.toInt(((object) (v7) ));
	}
	
}


/// <summary>
/// This builds a text-to-int DispatchingDictionary from one raw value. Fun_77 also calls it as the
/// value converter of its outer lookup.
/// </summary>
public class PlayerData_Dispatch_711__Fun_78 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_78 __hx_current;
	public PlayerData_Dispatch_711__Fun_78():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	/// <summary>
	/// This builds a lookup from text keys to int values. Keys are kept as given, and each value
	/// goes through Runtime.toInt.
	/// </summary>
	public   global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> Delegate(object v6){
		// tmp is typed as the base Function so that both branches can assign to it. It is cast
		// back to Fun_80 below so that its Delegate can be reached.
		global::haxe.lang.Function tmp;
		// The converter instances are cached in the static __hx_current field and reused across
		// calls. The check-then-assign has no lock, so two threads racing on the first call can
		// each create an instance. That does no harm, because these classes keep no per-call
		// state.
		if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_80.__hx_current != null) {
			tmp = global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_80.__hx_current;
		}
		else {
			// The new instance is stored in the static field before use, so later calls take the
			// first branch and reuse it.
			tmp = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_80(); global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_80.__hx_current = ((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_80) (tmp) );
		}
		
		// This repeats the same fetch-or-create step for the value converter, Fun_79, with its own
		// static field.
		global::haxe.lang.Function tmp1;
		if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_79.__hx_current != null) {
			tmp1 = global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_79.__hx_current;
		}
		else {
			tmp1 = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_79(); global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_79.__hx_current = ((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_79) (tmp1) );
		}
		
		// The key converter comes first and the value converter second, followed by the raw data.
		// Swapping the first two would not match the Func types expected by the constructor.
		return new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(((global::System.Func<string, string>) (new global::System.Func<string, string>(((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_80) (tmp) ).Delegate)) ), ((global::System.Func<object, int>) (new global::System.Func<object, int>(((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_79) (tmp1) ).Delegate)) ), v6);
	}
	
}


/// <summary>
/// This builds a two-level lookup. The outer keys are ints, and each outer value becomes its own
/// text-to-int lookup.
/// </summary>
public class PlayerData_Dispatch_711__Fun_77 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_77 __hx_current;
	public PlayerData_Dispatch_711__Fun_77():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	/// <summary>
	/// This is an outer lookup from int keys, parsed with Std.parseInt, to inner lookups from text
	/// to int. Each inner value is built on demand through the Fun_78 converter.
	/// </summary>
	public   global::lanvetor.DispatchingDictionary<int, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> Delegate(object v5){
		// This fetches or creates Fun_81, the outer key parser, from its cached static field.
		global::haxe.lang.Function tmp;
		if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_81.__hx_current != null) {
			tmp = global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_81.__hx_current;
		}
		else {
			tmp = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_81(); global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_81.__hx_current = ((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_81) (tmp) );
		}
		
		// This fetches or creates Fun_78. Its Delegate becomes the outer value converter, so each
		// nested value is turned into a DispatchingDictionary rather than kept raw.
		global::haxe.lang.Function tmp1;
		if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_78.__hx_current != null) {
			tmp1 = global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_78.__hx_current;
		}
		else {
			tmp1 = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_78(); global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_78.__hx_current = ((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_78) (tmp1) );
		}
		
		// Each outer value is passed to Fun_78.Delegate, which wraps it in its own lookup. So a
		// two-level object such as {"3": {"a": 5}} becomes 3 → ("a" → 5).
		return new global::lanvetor.DispatchingDictionary<int, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>(((global::System.Func<string, int>) (new global::System.Func<string, int>(((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_81) (tmp) ).Delegate)) ), ((global::System.Func<object, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>) (new global::System.Func<object, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>(((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_78) (tmp1) ).Delegate)) ), v5);
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_76 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_76 __hx_current;
	public PlayerData_Dispatch_711__Fun_76():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k8){
		return ((string) (k8) );
	}
	
}


/// <summary>
/// This is a value converter to int, with the same Runtime.toInt step as Fun_79.
/// </summary>
public class PlayerData_Dispatch_711__Fun_75 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_75 __hx_current;
	public PlayerData_Dispatch_711__Fun_75():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		// A value in the float slot is boxed before toInt. The int result is returned as a double
		// through this entry point.
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   int Delegate(object v8){
		return global::haxe.lang.Runtime.toInt(((object) (v8) ));
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_74 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_74 __hx_current;
	public PlayerData_Dispatch_711__Fun_74():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k9){
		return ((string) (k9) );
	}
	
}


/// <summary>
/// This is a value converter to int, matching Fun_75.
/// </summary>
public class PlayerData_Dispatch_711__Fun_73 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_73 __hx_current;
	public PlayerData_Dispatch_711__Fun_73():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   int Delegate(object v9){
		return global::haxe.lang.Runtime.toInt(((object) (v9) ));
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_72 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_72 __hx_current;
	public PlayerData_Dispatch_711__Fun_72():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k10){
		return ((string) (k10) );
	}
	
}


/// <summary>
/// This is a value converter whose Delegate builds a new ClanJoinCooldownData from each raw entry.
/// </summary>
public class PlayerData_Dispatch_711__Fun_71 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_71 __hx_current;
	public PlayerData_Dispatch_711__Fun_71():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   global::lanvetor.evtedor.gameData.ClanJoinCooldownData Delegate(object v10){
		// A new ClanJoinCooldownData is built from each raw value.
		return new global::lanvetor.evtedor.gameData.ClanJoinCooldownData(((object) (v10) ));
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_70 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_70 __hx_current;
	public PlayerData_Dispatch_711__Fun_70():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k11){
		return ((string) (k11) );
	}
	
}


/// <summary>
/// This is the text-key converter that Fun_67 uses. It returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_69 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_69 __hx_current;
	public PlayerData_Dispatch_711__Fun_69():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k12){
		return ((string) (k12) );
	}
	
}


/// <summary>
/// This is the int-value converter that Fun_67 uses. It runs Runtime.toInt on each raw entry.
/// </summary>
public class PlayerData_Dispatch_711__Fun_68 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_68 __hx_current;
	public PlayerData_Dispatch_711__Fun_68():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   int Delegate(object v12){
		return global::haxe.lang.Runtime.toInt(((object) (v12) ));
	}
	
}


/// <summary>
/// This is a second builder of text-to-int lookups. It works like Fun_78 but gets its converters
/// from Fun_69 and Fun_68.
/// </summary>
public class PlayerData_Dispatch_711__Fun_67 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_67 __hx_current;
	public PlayerData_Dispatch_711__Fun_67():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	/// <summary>
	/// This has the same shape as the Fun_78 lookup, text key to int value, but with its own cached
	/// converter instances.
	/// </summary>
	public   global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> Delegate(object v11){
		// This fetches or creates Fun_69 for the key side, using the same null-check-then-store
		// pattern as the other builders.
		global::haxe.lang.Function tmp;
		if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_69.__hx_current != null) {
			tmp = global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_69.__hx_current;
		}
		else {
			tmp = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_69(); global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_69.__hx_current = ((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_69) (tmp) );
		}
		
		// This fetches or creates Fun_68 for the value side.
		global::haxe.lang.Function tmp1;
		if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_68.__hx_current != null) {
			tmp1 = global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_68.__hx_current;
		}
		else {
			tmp1 = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_68(); global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_68.__hx_current = ((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_68) (tmp1) );
		}
		
		// The key converter is passed first and the value converter second, followed by the raw
		// data held in v11.
		return new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(((global::System.Func<string, string>) (new global::System.Func<string, string>(((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_69) (tmp) ).Delegate)) ), ((global::System.Func<object, int>) (new global::System.Func<object, int>(((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_68) (tmp1) ).Delegate)) ), v11);
	}
	
}


/// <summary>
/// This is a text-to-int key converter that works like Fun_88.
/// </summary>
public class PlayerData_Dispatch_711__Fun_66 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_66 __hx_current;
	public PlayerData_Dispatch_711__Fun_66():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		// A key that arrives as a double is made into text and parsed back. The parsed int is
		// returned as a double.
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   int Delegate(string k13){
		return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(((string) (k13) )));
	}
	
}


/// <summary>
/// This is the int-key converter that Fun_63 uses for squad keys.
/// </summary>
public class PlayerData_Dispatch_711__Fun_65 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_65 __hx_current;
	public PlayerData_Dispatch_711__Fun_65():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   int Delegate(string k14){
		return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(((string) (k14) )));
	}
	
}


/// <summary>
/// This is the value converter that Fun_63 uses. It wraps each raw entry in a new ClanWarSquad.
/// </summary>
public class PlayerData_Dispatch_711__Fun_64 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_64 __hx_current;
	public PlayerData_Dispatch_711__Fun_64():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   global::lanvetor.evtedor.gameData.ClanWarSquad Delegate(object v14){
		return new global::lanvetor.evtedor.gameData.ClanWarSquad(((object) (v14) ));
	}
	
}


/// <summary>
/// This builds an int-keyed lookup of ClanWarSquad objects from one raw value.
/// </summary>
public class PlayerData_Dispatch_711__Fun_63 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_63 __hx_current;
	public PlayerData_Dispatch_711__Fun_63():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	/// <summary>
	/// The squads are keyed by an int parsed from the text key, and each value is wrapped in a new
	/// ClanWarSquad.
	/// </summary>
	public   global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad> Delegate(object v13){
		// This fetches or creates Fun_65, the key parser, from its static field.
		global::haxe.lang.Function tmp;
		if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_65.__hx_current != null) {
			tmp = global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_65.__hx_current;
		}
		else {
			tmp = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_65(); global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_65.__hx_current = ((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_65) (tmp) );
		}
		
		// This fetches or creates Fun_64, the squad value converter.
		global::haxe.lang.Function tmp1;
		if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_64.__hx_current != null) {
			tmp1 = global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_64.__hx_current;
		}
		else {
			tmp1 = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_64(); global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_64.__hx_current = ((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_64) (tmp1) );
		}
		
		// Key parsing uses Fun_65, so the Std.parseInt rule for keys that do not parse applies to
		// squad keys too.
		return new global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>(((global::System.Func<string, int>) (new global::System.Func<string, int>(((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_65) (tmp) ).Delegate)) ), ((global::System.Func<object, global::lanvetor.evtedor.gameData.ClanWarSquad>) (new global::System.Func<object, global::lanvetor.evtedor.gameData.ClanWarSquad>(((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_64) (tmp1) ).Delegate)) ), v13);
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_62 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_62 __hx_current;
	public PlayerData_Dispatch_711__Fun_62():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k15){
		return ((string) (k15) );
	}
	
}


/// <summary>
/// This is a value converter to int through Runtime.toInt.
/// </summary>
public class PlayerData_Dispatch_711__Fun_61 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_61 __hx_current;
	public PlayerData_Dispatch_711__Fun_61():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		// When the marker fills the object slot, the double from the float slot is boxed before
		// toInt narrows it.
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   int Delegate(object v15){
		return global::haxe.lang.Runtime.toInt(((object) (v15) ));
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_60 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_60 __hx_current;
	public PlayerData_Dispatch_711__Fun_60():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k16){
		return ((string) (k16) );
	}
	
}


/// <summary>
/// This is a value converter to double, the same as Fun_85 and Fun_83.
/// </summary>
public class PlayerData_Dispatch_711__Fun_59 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_59 __hx_current;
	public PlayerData_Dispatch_711__Fun_59():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   double Delegate(object v16){
		return global::haxe.lang.Runtime.toDouble(((object) (v16) ));
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_58 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_58 __hx_current;
	public PlayerData_Dispatch_711__Fun_58():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k17){
		return ((string) (k17) );
	}
	
}


/// <summary>
/// This is a value converter to int through Runtime.toInt.
/// </summary>
public class PlayerData_Dispatch_711__Fun_57 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_57 __hx_current;
	public PlayerData_Dispatch_711__Fun_57():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   int Delegate(object v17){
		return global::haxe.lang.Runtime.toInt(((object) (v17) ));
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_56 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_56 __hx_current;
	public PlayerData_Dispatch_711__Fun_56():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k18){
		return ((string) (k18) );
	}
	
}


/// <summary>
/// This is a value converter that yields text. It uses the object-returning entry point because its
/// result is a string.
/// </summary>
public class PlayerData_Dispatch_711__Fun_55 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_55 __hx_current;
	public PlayerData_Dispatch_711__Fun_55():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		// A number in the float slot is boxed here. Delegate then turns it into the runtime's text
		// for that number.
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	/// <summary>
	/// Unlike the key converters, this turns the value itself to text through Runtime.toString, so
	/// non-string values are accepted as well.
	/// </summary>
	public   string Delegate(object v18){
		return global::haxe.lang.Runtime.toString(v18);
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_54 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_54 __hx_current;
	public PlayerData_Dispatch_711__Fun_54():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k19){
		return ((string) (k19) );
	}
	
}


/// <summary>
/// This is the int-key converter that Fun_51 uses. It parses text keys with Std.parseInt and then
/// applies Runtime.toInt.
/// </summary>
public class PlayerData_Dispatch_711__Fun_53 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_53 __hx_current;
	public PlayerData_Dispatch_711__Fun_53():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		// Even a double key goes through text and Std.parseInt before the int result is widened
		// back to a double.
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   int Delegate(string k20){
		return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(((string) (k20) )));
	}
	
}


/// <summary>
/// This is the int-value converter that Fun_51 uses.
/// </summary>
public class PlayerData_Dispatch_711__Fun_52 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_52 __hx_current;
	public PlayerData_Dispatch_711__Fun_52():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		// The boxed or passed-through value goes to Delegate, and its int result is widened to a
		// double on return.
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	public   int Delegate(object v20){
		return global::haxe.lang.Runtime.toInt(((object) (v20) ));
	}
	
}


/// <summary>
/// This builds an int-to-int lookup from one raw value, with both sides numeric.
/// </summary>
public class PlayerData_Dispatch_711__Fun_51 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_51 __hx_current;
	public PlayerData_Dispatch_711__Fun_51():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	/// <summary>
	/// Both sides are numeric here. Keys are parsed from text with Std.parseInt, and values are
	/// converted with Runtime.toInt.
	/// </summary>
	public   global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>> Delegate(object v19){
		// This fetches or creates Fun_53, the key parser, from its static field.
		global::haxe.lang.Function tmp;
		if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_53.__hx_current != null) {
			tmp = global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_53.__hx_current;
		}
		else {
			tmp = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_53(); global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_53.__hx_current = ((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_53) (tmp) );
		}
		
		// This fetches or creates Fun_52, the value converter.
		global::haxe.lang.Function tmp1;
		if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_52.__hx_current != null) {
			tmp1 = global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_52.__hx_current;
		}
		else {
			tmp1 = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_52(); global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_52.__hx_current = ((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_52) (tmp1) );
		}
		
		// The key converter is Fun_53 and the value converter is Fun_52. Both return int, so the
		// lookup's value type is int, with int? as its third type argument.
		return new global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>(((global::System.Func<string, int>) (new global::System.Func<string, int>(((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_53) (tmp) ).Delegate)) ), ((global::System.Func<object, int>) (new global::System.Func<object, int>(((global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_52) (tmp1) ).Delegate)) ), v19);
	}
	
}


/// <summary>
/// This text-key converter returns its argument unchanged.
/// </summary>
public class PlayerData_Dispatch_711__Fun_50 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_50 __hx_current;
	public PlayerData_Dispatch_711__Fun_50():base(1, 0) { }
	
	public override   object __hx_invoke1_o(   double __fn_float1,   object __fn_dyn1) {
		string a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1)) ))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1))) );
		return this.Delegate(((string) (a) ));
	}
	
	
	public   string Delegate(string k21){
		return ((string) (k21) );
	}
	
}


/// <summary>
/// This is a value converter to int through Runtime.toInt, with the double-returning entry point
/// selected by the 1 passed to base.
/// </summary>
public class PlayerData_Dispatch_711__Fun_49 : haxe.lang.Function {
	
	public static PlayerData_Dispatch_711__Fun_49 __hx_current;
	public PlayerData_Dispatch_711__Fun_49():base(1, 1) { }
	
	public override   double __hx_invoke1_f(   double __fn_float1,   object __fn_dyn1) {
		// A value in the float slot is boxed first, so Delegate always receives an object.
		object a = ( (object)__fn_dyn1 == (object)(global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
		return this.Delegate(a);
	}
	
	
	/// <summary>
	/// A stored double is narrowed to an int by toInt and then widened again by the entry point
	/// above.
	/// </summary>
	public   int Delegate(object v21){
		return global::haxe.lang.Runtime.toInt(((object) (v21) ));
	}
	
}

}
