/*
 * Exposes MissionQuestState construction as a one-argument haxe function object, turning each raw
 * value it is called with into a new MissionQuestState.
 */
using System;

namespace lanvetor.evtedor.gameData
{
#pragma warning disable 109, 114, 219, 429, 168, 162

public class MissionState_new_711__Fun : global::haxe.lang.Function {
	
	
	public static global::lanvetor.evtedor.gameData.MissionState_new_711__Fun __hx_current;
	
	
	public MissionState_new_711__Fun() : base(1, 0) {
	}
	
	
	public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
		// A numeric argument arrives unboxed in the float slot, signalled by the undefined marker
		// in the object slot, and is boxed here.
		object v = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : (__fn_dyn1) );
		return this.Delegate(v);
	}
	
	
	public global::lanvetor.evtedor.gameData.MissionQuestState Delegate(object v) {
		return new global::lanvetor.evtedor.gameData.MissionQuestState(v);
	}
	
}


}
