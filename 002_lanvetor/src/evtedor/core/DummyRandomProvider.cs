/*
 * Implements RandomProvider with no members of its own. Both constructors leave the object with
 * nothing to set up.
 */
using global::System.Globalization;
using global::System.Text;

namespace evtedor.core
{
	public class DummyRandomProvider : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, global::evtedor.core.RandomProvider
	{
		/// <summary>
		/// Takes the runtime's EmptyObject marker and, like the parameterless constructor, does no
		/// work.
		/// </summary>
		public DummyRandomProvider(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public DummyRandomProvider()
		{
			global::evtedor.core.DummyRandomProvider.__hx_ctor_evtedor_core_DummyRandomProvider(this);
		}
		
		
		protected static void __hx_ctor_evtedor_core_DummyRandomProvider(global::evtedor.core.DummyRandomProvider __hx_this)
		{
		}
		
		
	}
}
