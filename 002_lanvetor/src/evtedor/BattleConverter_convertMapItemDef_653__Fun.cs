/*
 * Two-argument callback that copies only the damage field from a raw object into the
 * MapObjectLevelDef passed first, truncating it to int. It leaves health and the item's other
 * fields as they were and returns null.
 */
namespace evtedor {
	public class BattleConverter_convertMapItemDef_653__Fun : haxe.lang.Function {
		public    BattleConverter_convertMapItemDef_653__Fun() : base(2, 0) {
		}
		#pragma warning disable 109
		public new static BattleConverter_convertMapItemDef_653__Fun __hx_current;
		#pragma warning restore 109
		
		public override object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			evtedor.battle.MapObjectLevelDef item = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((evtedor.battle.MapObjectLevelDef) ((object) (__fn_float1))) : ((evtedor.battle.MapObjectLevelDef) (__fn_dyn1)) );
			object obj = ( (__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float2)) : (__fn_dyn2) );
			item.damage = ((int) (global::haxe.lang.Runtime.getField_f(obj, "damage", 501518447, true)) );
			return null;
		}
		
	}
}
