/*
 * Captures one drop's position, spread and timing with its squad so the drop can run later as a
 * zero-argument function.
 */
using haxe.lang;
namespace evtedor.battle{
	/// <summary>
	/// Starts a timed drop: the living hero first, then every unit at its own random moment
	/// within period. Each lands duration after it is dropped.
	/// </summary>
	public class Squad_drop_318__Fun : haxe.lang.Function {
		public Squad_drop_318__Fun(int spread, int posY, int posX, int period, int duration, evtedor.battle.Squad self) : base(0, 0) {
			this.spread = spread;
			this.posY = posY;
			this.posX = posX;
			this.period = period;
			this.duration = duration;
			this.self = self;
		}
		
		
		public override object __hx_invoke0_o() {
			unchecked {
				evtedor.battle.Squad self = this.self;
				// A hero with health 0 or less is not dropped; the hero draws no random number, so
				// unit delays do not depend on it.
				if (( ( self.hero != default(evtedor.battle.HeroState) ) && ( self.hero.health > 0 ) )) {
					evtedor.battle.UnitDef heroDef = ((evtedor.battle.UnitDef) (((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.instance.defs.heroes) )) ).@get(self.hero.def)) );
					self.dropUnit(this.posX, this.posY, this.spread, this.duration, heroDef, self.squadStats.hero);
				}
				
				int i = 0;
				while (( i < self.unitsCount )) {
					++ i;
					// Steps the battle-wide random state once per unit; unchecked lets the product
					// wrap, the & with a positive mask keeps it non-negative, and the modulo keeps
					// it in 0..233279.
					global::evtedor.battle.State.instance.random = ( global::evtedor.battle.State.instance.random * 9301 + 49297 & 134217727 ) % 233280;
					// Maps the state onto 0..period-1 via a long product: state 116640 with period
					// 1000 gives 116640*1000/233280 = 500.
					int wait = ((int) (( ((long) (global::evtedor.battle.State.instance.random) ) * this.period ) / 233280 ));
					self.dropUnit(this.posX, this.posY, this.spread, ( this.duration + wait ), self.unitsDef, self.squadStats.unit);
				}
				
				return null;
			}
		}
		
		
		public int spread;
		
		public int posY;
		
		public int posX;
		
		public int period;
		
		public int duration;
		
		public evtedor.battle.Squad self;
		
	}
}
