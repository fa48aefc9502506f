/*
 * A one-argument filter closure over InformersModule: an entry passes only if its hidden field is
 * absent or false and, when it carries a restriction, the module's restrictions report that
 * restriction met.
 */
using haxe.root;

namespace evtedor.modules {
	public class InformersModule_getRandomLuckyUnitId_230__Fun : haxe.lang.Function {
		
		public InformersModule_getRandomLuckyUnitId_230__Fun(InformersModule _gthis) : base(1, 0) {
			this._gthis = _gthis;
		}
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A numeric argument may arrive unboxed in __fn_float1 with __fn_dyn1 undefined.
			object x = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			
			object hidden = global::haxe.lang.Runtime.getField(x, "hidden", 1284898666, true);
			if ((hidden == null) || !(global::haxe.lang.Runtime.toBool(hidden))) {
				object restriction = global::haxe.lang.Runtime.getField(x, "restriction", 996864012, true);
				if (restriction != null) {
					return this._gthis.restrictions.areRestrictionsMet(restriction);
				}
				
				return true;
				
			}
			return false;
		}
		
		
		public InformersModule _gthis;
		
	}
	
}
