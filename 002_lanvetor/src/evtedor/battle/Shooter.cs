namespace evtedor.battle {
	/// <summary>
	/// Fires the shots of an attacking unit or turret in bursts. Each shot draws once from the
	/// battle's shared random sequence: below the miss chance it misses, otherwise the owner
	/// shoots. The shot speedup, in percent, shortens every wait; 100 is normal speed.
	/// </summary>
	public class Shooter : global::haxe.lang.HxObject {
		
		public Shooter(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public Shooter(global::evtedor.battle.ShooterStats stats, global::evtedor.battle.ShotHandler handler) {
			global::evtedor.battle.Shooter.__hx_ctor_evtedor_battle_Shooter(this, stats, handler);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_Shooter(global::evtedor.battle.Shooter __hx_this, global::evtedor.battle.ShooterStats stats, global::evtedor.battle.ShotHandler handler) {
			__hx_this.stats = stats;
			__hx_this.handler = handler;
			__hx_this.missChance = 0;
			__hx_this.shotSpeedup = 100;
			__hx_this.burstShots = 0;
			__hx_this.nextShot = 0;
		}
		
		
		public global::evtedor.battle.ShooterStats stats;
		
		public global::evtedor.battle.ShotHandler handler;
		
		public int missChance;
		
		public int shotSpeedup;
		
		public int nextShot;
		
		public int burstShots;
		
		/// <summary>
		/// A wait of the stats scaled by the speedup; for example 1000 at speedup 125 gives 800.
		/// </summary>
		public virtual int scaled(int wait) {
			return ( ( wait * 100 ) / this.shotSpeedup );
		}
		
		
		/// <summary>
		/// The first shot follows after the aim time, as the first of a new burst.
		/// </summary>
		public virtual void startAttacking(int time) {
			this.burstShots = 0;
			this.nextShot = ( time + this.scaled(this.stats.shotDelay) );
		}
		
		
		public virtual void resetNextShot(int time) {
			this.startAttacking(time);
		}
		
		
		/// <summary>
		/// Fires the shot that is due, at most one per call.
		/// </summary>
		public virtual void update(int time) {
			if (( time < this.nextShot )) {
				return;
			}
			
			if (( this.burstShots == 0 )) {
				this.handler.burstStarted();
			}
			
			global::evtedor.battle.State.instance.random = ( ( global::evtedor.battle.State.instance.random * 9301 ) + 49297 & 134217727 ) % 233280;
			if (( ( ( global::evtedor.battle.State.instance.random * 100 ) / 233280 ) < this.missChance )) {
				((global::evtedor.battle.ShotResultHandler) (this.handler) ).miss();
			}
			else {
				this.handler.shoot();
			}
			
			if (( ++ this.burstShots >= this.stats.burstLength )) {
				this.burstShots = 0;
				this.handler.burstEnded();
				this.nextShot = ( time + this.scaled(this.stats.burstReload) );
			}
			else {
				this.nextShot = ( time + this.scaled(this.stats.period) );
			}
			
		}
		
		
		/// <summary>
		/// Returns false when the speedup stays the same. Otherwise the wait left until the next
		/// shot is rescaled to the new speed.
		/// </summary>
		public virtual bool changeShotSpeedup(int value, int time) {
			if (( ( value == this.shotSpeedup ) || ( value <= 0 ) )) {
				return false;
			}
			
			if (( this.nextShot > time )) {
				this.nextShot = ( time + ( ( ( this.nextShot - time ) * this.shotSpeedup ) / value ) );
			}
			
			this.shotSpeedup = value;
			return true;
		}
		
		
	}
}
