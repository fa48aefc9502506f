/*
 * A one-argument haxe function object that converts its argument to a string and returns it
 * unchanged, serving as an identity mapping for string keys.
 */
using System;

namespace lanvetor.evtedor.gameData
{
#pragma warning disable 109, 114, 219, 429, 168, 162

public class MissionState_new_711__Fun_0 : global::haxe.lang.Function {
	
	
	public static global::lanvetor.evtedor.gameData.MissionState_new_711__Fun_0 __hx_current;
	
	
	public MissionState_new_711__Fun_0() : base(1, 0) {
	}
	
	
	public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
		// A numeric argument is taken from the float slot and converted instead.
		string k = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ( global::haxe.lang.Runtime.toString(__fn_float1) ) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
		return this.Delegate(k);
	}
	
	
	public string Delegate(string k) {
		return k;
	}
	
}


}
