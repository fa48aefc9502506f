/*
 * Hands out DnaEvent instances and holds no state of its own. createEvent builds a new event with
 * the given name and an empty parameter object. The two overrides expose createEvent to dynamic
 * lookup and dynamic calls by name hash.
 */
namespace evtedor.modules.analytics {
	public class EventMaker : global::haxe.lang.HxObject {
		
		public EventMaker(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public EventMaker() {
			unchecked {
				global::evtedor.modules.analytics.EventMaker.__hx_ctor_evtedor_modules_analytics_EventMaker(this);
			}
		}
		
		
		protected static void __hx_ctor_evtedor_modules_analytics_EventMaker(global::evtedor.modules.analytics.EventMaker __hx_this) {
		}
		
		
		/// <summary>
		/// Each call returns a new event, so parameters added to one event never appear on another.
		/// </summary>
		public virtual global::evtedor.modules.analytics.DnaEvent createEvent(string name) {
			return new global::evtedor.modules.analytics.DnaEvent(name);
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			#line default
			#line default
			switch (hash) {
				case 524287870:
				{
					return new global::haxe.lang.Closure(this, "createEvent", 524287870);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Converts the single argument with Runtime.toString before creating the event.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			#line default
			#line default
			switch (hash) {
				case 524287870:
				{
					return this.createEvent(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			#line default
		}
		
	}
}
