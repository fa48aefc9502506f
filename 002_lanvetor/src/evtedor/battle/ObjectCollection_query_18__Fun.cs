/*
 * Adapts a numeric callback over map objects into one over indices: invoking it with an index
 * fetches that entry of the captured collection's objects array, passes the object to cb, and
 * returns cb's result truncated to an int.
 */
namespace evtedor.battle {
	public class ObjectCollection_query_18__Fun : global::haxe.lang.Function {
		
		
		public ObjectCollection_query_18__Fun(global::haxe.lang.Function cb, global::evtedor.battle.ObjectCollection _gthis) : base(1, 1) {
			this.cb = cb;
			this._gthis = _gthis;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int a = ((int) (((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (__fn_float1) : (global::haxe.lang.Runtime.toInt(__fn_dyn1))) );
			global::evtedor.battle.ObjectCollection _gthis = this._gthis;
			return ((double) (((int) (this.cb.__hx_invoke1_f(default(double), ((global::evtedor.battle.entities.MapObject) (_gthis.objects[((int) (a) )]) ))) )) );
		}
		
		
		public global::haxe.lang.Function cb;
		
		public global::evtedor.battle.ObjectCollection _gthis;
		
	}
}
