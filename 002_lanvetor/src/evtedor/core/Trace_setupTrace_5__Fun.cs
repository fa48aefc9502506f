/*
 * Replaces haxe.Log.trace with a two-argument function. It turns the traced value and its position
 * info into one string and passes that to Logger.trace.
 */
using System;
using global::System.Globalization;
using global::System.Text;

namespace evtedor.core
{
	public class Trace_setupTrace_5__Fun : global::haxe.lang.Function
	{
		public Trace_setupTrace_5__Fun(global::evtedor.core.Logger logger) : base(2, 0)
		{
			this.logger = logger;
		}
		
		
		public global::evtedor.core.Logger logger;
		
		public override   object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			// Each argument arrives either as an object or, when the object slot holds undefined,
			// as a float that is boxed.
			object infos = ( (( __fn_dyn2 == haxe.lang.Runtime.undefined )) ? (((object) (__fn_float2) )) : (__fn_dyn2) );
			object v = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			// Without customParams, only the value's string form is logged. Otherwise the value
			// and each extra parameter are joined with single spaces, so value x with params 1 and
			// 2 logs "x 1 2".
			if (( ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(infos, "customParams", 1830310359, true)) ) == null ))
			{
				string s = global::haxe.root.Std.@string(v);
				this.logger.trace(s);
			}
			else
			{
				global::haxe.root.Array paramsA = new global::haxe.root.Array(new object[]{global::haxe.root.Std.@string(v)});
				{
					int paramIndex = 0;
					global::haxe.root.Array customParams = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(infos, "customParams", 1830310359, true)) );
					while (( paramIndex < customParams.length ))
					{
						paramsA.push(global::haxe.root.Std.@string(customParams.__get(paramIndex++)));
					}
				}
				string s1 = paramsA.join(" ");
				this.logger.trace(s1);
			}
			return default(object);
		}
		
		
	}
}
