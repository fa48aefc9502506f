namespace evtedor.battle {
	/// <summary>
	/// Running state of one berserk ability of a unit: its stacks and when they expire.
	/// </summary>
	public class BerserkInstance : global::haxe.lang.HxObject {
		
		public BerserkInstance(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public BerserkInstance(global::evtedor.battle.BerserkStats stats) {
			global::evtedor.battle.BerserkInstance.__hx_ctor_evtedor_battle_BerserkInstance(this, stats);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_BerserkInstance(global::evtedor.battle.BerserkInstance __hx_this, global::evtedor.battle.BerserkStats stats) {
			__hx_this.stats = stats;
			__hx_this.count = 0;
			__hx_this.expireTime = 0;
		}
		
		
		public global::evtedor.battle.BerserkStats stats;
		
		public int count;
		
		public int expireTime;
		
	}
}
