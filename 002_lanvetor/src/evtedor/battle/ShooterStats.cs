namespace evtedor.battle {
	/// <summary>
	/// Fire timing of a Shooter, in milliseconds: the aim time before the first shot, the time
	/// between shots of a burst, the shots per burst and the reload between bursts.
	/// </summary>
	public class ShooterStats : global::haxe.lang.HxObject {
		
		public ShooterStats(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public ShooterStats(int shotDelay, int period, int burstLength, int burstReload) {
			global::evtedor.battle.ShooterStats.__hx_ctor_evtedor_battle_ShooterStats(this, shotDelay, period, burstLength, burstReload);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_ShooterStats(global::evtedor.battle.ShooterStats __hx_this, int shotDelay, int period, int burstLength, int burstReload) {
			__hx_this.shotDelay = shotDelay;
			__hx_this.period = period;
			__hx_this.burstLength = burstLength;
			__hx_this.burstReload = burstReload;
		}
		
		
		public int shotDelay;
		
		public int period;
		
		public int burstLength;
		
		public int burstReload;
		
	}
}
