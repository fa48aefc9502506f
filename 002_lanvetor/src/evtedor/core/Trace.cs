/*
 * Routes the runtime's haxe.Log.trace output to a Logger. setupTrace installs a function object
 * that holds the logger, and later trace calls go through it.
 */
using global::System.Globalization;
using global::System.Text;

namespace evtedor.core
{
	public class Trace : global::haxe.lang.HxObject
	{
		public Trace(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public Trace()
		{
			global::evtedor.core.Trace.__hx_ctor_evtedor_core_Trace(this);
		}
		
		
		protected static void __hx_ctor_evtedor_core_Trace(global::evtedor.core.Trace __hx_this)
		{
		}
		
		
		public static   void setupTrace(global::evtedor.core.Logger logger)
		{
			global::haxe.Log.trace = new global::evtedor.core.Trace_setupTrace_5__Fun(logger);
		}
		
		
	}
}
