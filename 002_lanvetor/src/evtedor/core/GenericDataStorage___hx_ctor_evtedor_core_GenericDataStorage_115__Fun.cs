/*
 * Supplies the default validateModification callback for GenericDataStorage. It reads its single
 * argument as the path and returns null without checking anything, so every write passes.
 */
using System;
using global::System.Globalization;
using global::System.Text;

namespace evtedor.core
{
	public class GenericDataStorage___hx_ctor_evtedor_core_GenericDataStorage_115__Fun : global::haxe.lang.Function
	{
		public GenericDataStorage___hx_ctor_evtedor_core_GenericDataStorage_115__Fun() : base(1, 0)
		{
		}
		
		
		/// <summary>
		/// When the argument arrives in the float slot, the object slot holds undefined and the
		/// float is boxed instead.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			global::haxe.root.Array path = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (((global::haxe.root.Array) (((object) (__fn_float1) )) )) : (((global::haxe.root.Array) (__fn_dyn1) )) );
			return default(object);
		}
		
		
		/// <summary>
		/// Holds the one shared instance that GenericDataStorage's constructor creates when this is
		/// empty and reuses afterwards.
		/// </summary>
		public static   global::evtedor.core.GenericDataStorage___hx_ctor_evtedor_core_GenericDataStorage_115__Fun __hx_current;
		
	}
}
