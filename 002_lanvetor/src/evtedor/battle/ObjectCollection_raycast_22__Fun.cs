/*
 * Adapts a yes/no test over map objects into one over indices: invoking it with an index fetches
 * that entry of the captured collection's objects array, passes the object to cb, and returns cb's
 * answer converted to a bool.
 */
namespace evtedor.battle {
	public class ObjectCollection_raycast_22__Fun : global::haxe.lang.Function {
		
		
		public ObjectCollection_raycast_22__Fun(global::haxe.lang.Function cb, global::evtedor.battle.ObjectCollection _gthis) : base(1, 0) {
			this.cb = cb;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			int a = ((int) (((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (__fn_float1) : (global::haxe.lang.Runtime.toInt(__fn_dyn1))) );
			global::evtedor.battle.ObjectCollection _gthis = this._gthis;
			return global::haxe.lang.Runtime.toBool(this.cb.__hx_invoke1_o(default(double), ((global::evtedor.battle.entities.MapObject) (_gthis.objects[((int) (a) )]) )));
		}
		
		
		public global::haxe.lang.Function cb;
		
		public global::evtedor.battle.ObjectCollection _gthis;
		
	}
}
