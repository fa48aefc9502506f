/*
 * Callback that takes one argument, an NPC definition, and passes it to
 * BattleConverter.getStateHeroes together with the captured context and map items; it returns
 * null, so only that call's side effects matter.
 */
namespace evtedor {
	public class BattleConverter_convertDefsForNpcChain_47__Fun : haxe.lang.Function {
		public    BattleConverter_convertDefsForNpcChain_47__Fun(object mapItems1, Context context1) : base(1, 0) {
			this.mapItems1 = mapItems1;
			this.context1 = context1;
		}
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			haxe.lang.Function npcDef = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((haxe.lang.Function) (((object) (__fn_float1)) )) : (((haxe.lang.Function) (__fn_dyn1) )) );
			evtedor.BattleConverter.getStateHeroes(this.context1, this.mapItems1, npcDef);
			return null;
		}
		
		public object mapItems1;
		
		public Context context1;
		
	}
}
