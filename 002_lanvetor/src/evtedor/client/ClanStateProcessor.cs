namespace evtedor.client {
	/// <summary>
	/// Clan side of the state processor: it works with the defs the processor was last given
	/// (useDefs), while the player storage is set up by StateProcessorBase.
	/// </summary>
	public class ClanStateProcessor : global::haxe.lang.HxObject {
		
		public ClanStateProcessor(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public ClanStateProcessor() {
			global::evtedor.client.ClanStateProcessor.__hx_ctor_evtedor_client_ClanStateProcessor(this);
		}
		
		
		protected static void __hx_ctor_evtedor_client_ClanStateProcessor(global::evtedor.client.ClanStateProcessor __hx_this) {
		}
		
		
		public global::evtedor.core.DefStorage defs;
		
		public virtual void useDefs(global::evtedor.core.DefStorage defs) {
			this.defs = defs;
		}
		
		
	}
}
