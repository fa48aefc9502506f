using haxe.lang;
namespace evtedor.battle{
	/// <summary>
	/// Query callback over map objects: keeps the live buildings among the four nearest targets
	/// to the leader, nearest first, and shrinks the search radius to the fourth nearest.
	/// </summary>
	public class Squad_getTargets_447__Fun : haxe.lang.Function {
		public Squad_getTargets_447__Fun(int[] maxDist, int[] targetsCount, int[] e, evtedor.battle.entities.Entity[] t, evtedor.battle.Squad self) : base(1, 1) {
			this.maxDist = maxDist;
			this.targetsCount = targetsCount;
			this.e = e;
			this.t = t;
			this.self = self;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			evtedor.battle.entities.MapObject o = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((evtedor.battle.entities.MapObject) (((object) (__fn_float1) )) )) : (((evtedor.battle.entities.MapObject) (__fn_dyn1) )) );
			evtedor.battle.entities.Building b = ( ((object) (o) ) as evtedor.battle.entities.Building );
			if (( ( b != null ) && ( b.health > 0 ) )) {
				global::evtedor.battle.Squad_getTargets_447__Fun.keep(b, this.maxDist, this.targetsCount, this.e, this.t, this.self);
			}
			
			return ((double) (this.maxDist[0]) );
		}
		
		
		/// <summary>
		/// Insertion into the four slots ordered by squared distance from the leader; an entry
		/// not nearer than the fourth is dropped.
		/// </summary>
		public static void keep(evtedor.battle.entities.Entity target, int[] maxDist, int[] targetsCount, int[] e, evtedor.battle.entities.Entity[] t, evtedor.battle.Squad self) {
			int dX = ( self.leader.posX - target.posX );
			int dY = ( self.leader.posY - target.posY );
			int rangeSq = ( ( dX * dX ) + ( dY * dY ) );
			if (( rangeSq >= e[3] )) {
				return;
			}
			
			targetsCount[0]++;
			int slot = 3;
			while (( ( slot != 0 ) && ( rangeSq < e[( slot - 1 )] ) )) {
				e[slot] = e[( slot - 1 )];
				t[slot] = t[( slot - 1 )];
				-- slot;
			}
			
			e[slot] = rangeSq;
			t[slot] = target;
			maxDist[0] = e[3];
		}
		
		
		public int[] maxDist;
		
		public int[] targetsCount;
		
		public int[] e;
		
		public evtedor.battle.entities.Entity[] t;
		
		public evtedor.battle.Squad self;
		
	}
}
