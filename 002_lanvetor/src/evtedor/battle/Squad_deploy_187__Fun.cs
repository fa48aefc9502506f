/*
 * Places one unit of a squad into the battle each time it runs, then schedules whatever function
 * drop[0] holds for the next unit. It reads and updates shared Squad state: deployedCount picks
 * the hero slot and the saved-health index, heroTaken keeps the hero to one deployment, and
 * deployTimer holds the pending timeout. Arrival at the edge point is finished by
 * Squad_deploy_219__Fun, either after delay or at once.
 */
using haxe.lang;
namespace evtedor.battle{
	/// <summary>
	/// Deploys the next member of the squad and schedules itself for the one after, one every
	/// time a unit needs to cross four of its cells. The hero takes the slot hero_idx_plus_1 of
	/// the sequence. Self deployed units walk from the spawn point behind the edge onto the edge
	/// point during delay; the others land on the edge point at once.
	/// </summary>
	public class Squad_deploy_187__Fun : haxe.lang.Function {
		public Squad_deploy_187__Fun(evtedor.battle.UnitDef[] defsorted, evtedor.battle.UnitDef def, evtedor.battle.Vec2 pos, int hero_idx_plus_1, evtedor.battle.Vec2[] spawn, haxe.lang.Function[] drop, int delay, evtedor.battle.Vec2 pt, evtedor.battle.Squad self) : base(0, 0) {
			this.defsorted = defsorted;
			this.def = def;
			this.pos = pos;
			this.hero_idx_plus_1 = hero_idx_plus_1;
			this.spawn = spawn;
			this.drop = drop;
			this.delay = delay;
			this.pt = pt;
			this.self = self;
		}
		
		
		public override object __hx_invoke0_o() {
			unchecked {
				evtedor.battle.Squad self = this.self;
				// deployedCount still counts the units already placed, so with hero_idx_plus_1 = 3
				// the hero is the unit placed after three others.
				bool isHero = ( ( self.deployedCount == this.hero_idx_plus_1 ) && ! (self.heroTaken) );
				evtedor.battle.UnitDef unitDef = this.def;
				evtedor.battle.UnitStats stats = self.squadStats.unit;
				// -1 means no saved health; the health-change event below fires only when this
				// changes.
				int savedHealth = -1;
				if (isHero) {
					unitDef = ((evtedor.battle.UnitDef) (((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.instance.defs.heroes) )) ).@get(self.hero.def)) );
					stats = self.squadStats.hero;
					savedHealth = self.hero.savedHealth;
				}
				else if (( self.savedUnitHealthes != null )) {
					// Once the hero has taken a slot, the index into the saved healths is one less.
					int i = ( ( self.heroTaken ) ? ( self.deployedCount - 1 ) : (self.deployedCount) );
					// An index past the end of the saved list falls back to -1, so the unit keeps
					// its default health.
					savedHealth = ( ( i < self.savedUnitHealthes.length ) ? (global::haxe.lang.Runtime.toInt(self.savedUnitHealthes.__get(i))) : (-1) );
				}
				
				// The post-increment gives each unit a new id from the shared State counter.
				evtedor.battle.entities.Unit unit = ((evtedor.battle.entities.Unit) (unitDef.ctor.__hx_invokeDynamic(new object[]{unitDef, this.spawn[0].x, this.spawn[0].y, self, global::evtedor.battle.State.instance.nextUnitId++, stats, savedHealth})) );
				global::evtedor.battle.State.instance.attackers.@add(unit);
				if (self.selfdeployed) {
					unit.moveToSubgoal(this.pt.x, this.pt.y, this.delay, default(evtedor.battle.entities.MapObject));
					global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + this.delay ), new global::evtedor.battle.Squad_deploy_219__Fun(unit, this.pt, self));
				}
				else {
					new global::evtedor.battle.Squad_deploy_219__Fun(unit, this.pt, self).__hx_invoke0_o();
				}
				
				// The count rises before the next-deploy check below, so the last unit ends the
				// chain rather than scheduling one more.
				self.deployedCount++;
				if (isHero) {
					self.heroTaken = true;
					if (( self.hero.skills != null )) {
						int s = 0;
						while (( s < self.hero.skills.length )) {
							evtedor.battle.HeroSkillState skillState = ((evtedor.battle.HeroSkillState) (self.hero.skills.__get(s++)) );
							evtedor.battle.skills.SkillEffectDef[] effects = ((evtedor.battle.skills.SkillDef) (((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.instance.defs.skills) )) ).@get(skillState.def)) ).effects;
							int e = 0;
							while (( e < effects.Length )) {
								// Powers are read by effect position, so each skill's powers list
								// must line up with its effects array.
								effects[e].applySelf(unit, global::haxe.lang.Runtime.toInt(skillState.powers.__get(e)));
								++ e;
							}
							
						}
						
					}
					
				}
				
				if (( ( savedHealth != -1 ) && ( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) ) )) {
					global::evtedor.battle.State.instance.eventHandler.UnitHealthChange(unit.id, unit.getRelativeHealth());
				}
				
				if (( self.deployedCount < self.totalCount )) {
					// Integer math: with cellSize 2 and speed 40 the next deploy is 2*4*1000/40 =
					// 200 time units later.
					self.deployTimer = global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + ( ( ( unitDef.cellSize * 4 ) * 1000 ) / unitDef.speed ) ), this.drop[0]);
				}
				else {
					// Clearing the timer leaves the squad with no pending deploy once all
					// totalCount units are out.
					self.deployTimer = default(global::evtedor.battle._Scheduler.TimeoutEvent);
				}
				
				return null;
			}
		}
		
		
		public evtedor.battle.UnitDef[] defsorted;
		
		public evtedor.battle.UnitDef def;
		
		public evtedor.battle.Vec2 pos;
		
		public int hero_idx_plus_1;
		
		public evtedor.battle.Vec2[] spawn;
		
		public haxe.lang.Function[] drop;
		
		public int delay;
		
		public evtedor.battle.Vec2 pt;
		
		public evtedor.battle.Squad self;
		
	}
}
