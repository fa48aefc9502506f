/*
 * Wraps Building construction as a function value that MapObjectDef keeps in its battle type map.
 * The factory takes three arguments, each passed as a double together with an object. It rebuilds
 * id, state and definition from whichever half carries the value and hands them to the Building
 * constructor in (def, state, id) order.
 */
using haxe.lang;
using g = global::haxe.lang.Runtime;

namespace evtedor.battle {
	public class MapObjectDef_Anon_188__Fun : global::haxe.lang.Function {
		
		
		public MapObjectDef_Anon_188__Fun() : base(3, 0) {
			unchecked {
			}
		}
		
		
		/// <summary>
		/// Set once by MapObjectDef's static constructor and reused for every later map entry that
		/// asks for this factory.
		/// </summary>
		public static global::evtedor.battle.MapObjectDef_Anon_188__Fun __hx_current;
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			unchecked {
				// createInstance passes id with an undefined object half, so id is the truncated
				// double: 7.0 gives 7.
				int id = ((__fn_dyn3 == global::haxe.lang.Runtime.undefined) ? (((int) (__fn_float3) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn3)));
				global::evtedor.battle.ObjectState state = ((__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? (((global::evtedor.battle.ObjectState) (((object) (__fn_float2) )) )) : (((global::evtedor.battle.ObjectState) (__fn_dyn2) )));
				global::evtedor.battle.MapObjectDef def = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((global::evtedor.battle.MapObjectDef) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.MapObjectDef) (__fn_dyn1) )));
				return new global::evtedor.battle.entities.Building(((global::evtedor.battle.MapObjectDef) (def) ), ((global::evtedor.battle.ObjectState) (state) ), ((int) (id) ));
			}
		}
		
		
	}
}
