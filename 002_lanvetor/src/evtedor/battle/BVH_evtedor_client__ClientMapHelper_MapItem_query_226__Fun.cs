/*
 * Default node filter for the MapItem hierarchy's query: a one-argument function that returns true
 * for any node, so distance alone decides descent.
 */
using haxe.lang;

namespace evtedor.battle
{
	public class BVH_evtedor_client__ClientMapHelper_MapItem_query_226__Fun : global::haxe.lang.Function
	{
		/// <summary>
		/// Shared instance, set by query on first use.
		/// </summary>
		public static global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem_query_226__Fun __hx_current;
		
		public BVH_evtedor_client__ClientMapHelper_MapItem_query_226__Fun() : base(1, 0)
		{
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			global::evtedor.battle.BVHNode node = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((global::evtedor.battle.BVHNode) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.BVHNode) (__fn_dyn1) )) );
			return true;
		}
		
	}
}
