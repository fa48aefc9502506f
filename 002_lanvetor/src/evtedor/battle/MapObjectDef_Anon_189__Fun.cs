/*
 * Builds an HQ entity when the battle type map's function is invoked. Each of the three arguments
 * arrives as a number plus an object, and the object half is used unless it is Runtime.undefined.
 * The results are passed to the HQ constructor as definition, state and id.
 */
using haxe.lang;
using g = global::haxe.lang.Runtime;

namespace evtedor.battle {
	public class MapObjectDef_Anon_189__Fun : global::haxe.lang.Function {
		
		
		public MapObjectDef_Anon_189__Fun() : base(3, 0) {
			unchecked {
			}
		}
		
		
		public static global::evtedor.battle.MapObjectDef_Anon_189__Fun __hx_current;
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			unchecked {
				// In a call from createInstance, the id's object half is undefined, so the id is
				// the double cast to int. state and def come from their object halves.
				int id = ((__fn_dyn3 == global::haxe.lang.Runtime.undefined) ? (((int) (__fn_float3) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn3)));
				global::evtedor.battle.ObjectState state = ((__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? (((global::evtedor.battle.ObjectState) (((object) (__fn_float2) )) )) : (((global::evtedor.battle.ObjectState) (__fn_dyn2) )));
				global::evtedor.battle.MapObjectDef def = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((global::evtedor.battle.MapObjectDef) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.MapObjectDef) (__fn_dyn1) )));
				return new global::evtedor.battle.entities.objects.HQ(((global::evtedor.battle.MapObjectDef) (def) ), ((global::evtedor.battle.ObjectState) (state) ), ((int) (id) ));
			}
		}
		
		
	}
}
