/*
 * Per-entry callback that takes a key, a value and a map item, and fills the shared defs map with
 * converted hero unit definitions. The value's defId picks the raw definition from heroDefs.
 * BattleConverter.convertHeroDef turns that definition into a UnitDef, which is stored under the
 * same defId. The caller's StringMap is changed in place and the callback returns null.
 */
namespace evtedor {
	public class BattleConverter_convertHeroDefs_524__Fun : haxe.lang.Function {
		public    BattleConverter_convertHeroDefs_524__Fun(object heroDefs, haxe.ds.StringMap defs) : base(3, 0) {
			this.heroDefs = heroDefs;
			this.defs = defs;
		}
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			string key = global::haxe.lang.Runtime.toString(( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : ((__fn_dyn1)) ));
			object value = ( (__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float2)) : (__fn_dyn2) );
			object mapItem = ( (__fn_dyn3 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float3)) : (__fn_dyn3) );
			// This guard converts each defId only once, so a later entry with the same defId keeps
			// the first UnitDef.
			if (!this.defs.exists(((string) (((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) ))) {
				string key1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
				evtedor.battle.UnitDef value1 = global::evtedor.BattleConverter.convertHeroDef(global::haxe.root.Reflect.field(this.heroDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))));
				this.defs.set(key1, ((object) (value1) ));
			}
			
			return null;
		}
		
		public object heroDefs;
		
		public haxe.ds.StringMap defs;
		
	}
}
