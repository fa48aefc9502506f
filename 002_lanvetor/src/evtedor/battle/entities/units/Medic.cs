/*
 * Makes a unit heal friendly units, where friendly means having the same squad nullness as the
 * medic. Targeting asks selectHealTarget first, which scans the attackers collection for a wounded
 * unit, and falls back to the base Unit choice. A shot at a friendly unit flies a heal projectile.
 * On landing, every wounded attacker within healRangeSq of the impact gains health and gets
 * applyHeal, and after stats.period it gets unapplyHeal if it is still alive. Shots at other units
 * go to the base Unit attack, and update drops a friendly target once it is fully healed.
 */
using System;
using haxe.lang;
namespace evtedor.battle.entities.units{
	public class Medic : global::evtedor.battle.entities.Unit {
		public Medic(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public Medic(global::evtedor.battle.UnitDef def, int posX, int posY, global::evtedor.battle.Squad squad, int id, global::evtedor.battle.UnitStats stats, int savedHealth): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.entities.units.Medic.__hx_ctor_evtedor_battle_entities_units_Medic(this, def, posX, posY, squad, id, stats, savedHealth);
		}
		
		protected static void __hx_ctor_evtedor_battle_entities_units_Medic(global::evtedor.battle.entities.units.Medic __hx_this, global::evtedor.battle.UnitDef def, int posX, int posY, global::evtedor.battle.Squad squad, int id, global::evtedor.battle.UnitStats stats, int savedHealth) {
			global::evtedor.battle.entities.Unit.__hx_ctor_evtedor_battle_entities_Unit(__hx_this, def, posX, posY, squad, id, stats, savedHealth);
		}
		
		
		/// <summary>
		/// Runs the base update first, then acts only for a unit that has a target, is not
		/// INACTIVE, IDLE or RETREATED, and is not retreating.
		/// </summary>
		public override   void update() {
			base.update();
			if (((( ( ( ((( this.target == default(object) )) || ((object) (this.state) == (object) global::evtedor.battle.UnitState.INACTIVE) ) || ((object) (this.state) == (object) global::evtedor.battle.UnitState.IDLE) ) || ((object) (this.state) == (object) global::evtedor.battle.UnitState.RETREATED) ) || this.retreating )))) {
				return;
			}
			
			global::evtedor.battle.entities.Entity __temp_a4 = this.target;
			global::evtedor.battle.entities.Unit o = ( ((object) (__temp_a4) ) as global::evtedor.battle.entities.Unit );
			// A friendly unit at or above its max health needs no more healing, so the medic calls
			// enterApproach with null and stops here.
			if (((( o != default(object) ) && ( ( ((( o.squad == default(object) )) == ((( this.squad == default(object) )))) ) && ( o.health >= o.stats.health ) )))) {
				this.enterApproach(default(global::evtedor.battle.entities.Entity));
				return;
			}
			
		}
		
		
		/// <summary>
		/// A wounded friendly unit always outranks whatever target the base would pick.
		/// </summary>
		public override   global::evtedor.battle.entities.Entity refreshTarget() {
			global::evtedor.battle.entities.Entity target = this.selectHealTarget();
			if (( target != default(object) )) {
				return target;
			}
			else {
				return base.refreshTarget();
			}
		}
		
		
		public virtual   global::evtedor.battle.entities.Unit selectHealTarget() {
			global::evtedor.battle.entities.units.Medic _gthis = this;
			{
				// Sets the next scan time on every call, whether or not a heal target is found.
				this.nextScan = ( global::evtedor.battle.State.instance.time + this.def.targetUpdatePeriod );
				// These one-element arrays are shared with the query callback, which updates them
				// while scanning. searchRangeSq starts at the aggro range, and searchHealth -1
				// means no candidate inside attack range has been found yet.
				global::evtedor.battle.entities.Unit[] bestMatch = new global::evtedor.battle.entities.Unit[]{default(global::evtedor.battle.entities.Unit)};
				int[] searchRangeSq = new int[]{this.def.aggroRangeSq};
				int[] searchHealth = new int[]{-1};
				int attackRangeSq = this.def.rangeMaxSq;
				global::evtedor.battle.entities.units.Medic _gthis1 = _gthis;
				// Candidates come only from the attackers collection. The result is the last
				// bestMatch the callback set, or null if none qualified.
				global::evtedor.battle.State.instance.attackers.query(this.posX, this.posY, searchRangeSq[0], new global::evtedor.battle.entities.units.Medic_selectHealTarget_34__Fun(searchRangeSq, searchHealth, bestMatch, attackRangeSq, _gthis1), default(global::haxe.lang.Function));
				return bestMatch[0];
			}
		}
		
		
		public override   global::evtedor.battle.entities.Entity selectAttackerTarget() {
			global::evtedor.battle.entities.Entity target = this.selectHealTarget();
			if (( target == default(object) )) {
				target = base.selectAttackerTarget();
			}
			
			return target;
		}
		
		
		public override   void makeShotAtUnit(global::evtedor.battle.entities.Unit target) {
			global::evtedor.battle.entities.units.Medic _gthis = this;
			{
				// Friendly means both squads are null or both are not. The heal lands at the
				// target's position at fire time, even if the target moves during the flight.
				if (( ( (( target.squad == default(object) )) == ((( this.squad == default(object) )))) )) {
					int shotPosY = 0;
					int hitPos_x = target.posX;
					shotPosY = target.posY;
					int speed = this.def.projectileSpeed;
					int dX = ( this.posX - hitPos_x );
					int dY = ( this.posY - shotPosY );
					double dist = global::System.Math.Sqrt(((double) (( ( (( dX * dX )) + (( dY * dY )) ) )) ));
					int flightTime = ((int) (( ( ((int) (dist) ) * 1000 ) / speed )) );
					if (( ((( global::evtedor.battle.State.instance.eventHandler != default(object) ))) )) {
						global::evtedor.battle.State.instance.eventHandler.UnitShotAt(this.id, new global::evtedor.battle.Vec2f((hitPos_x / 8.0), (shotPosY / 8.0)), flightTime);
					}
					
					// The heal amount is fixed at fire time, while healRangeSq is read only when
					// the projectile lands.
					int heal = this.stats.heal;
					// Filled by the landing callback and then handed to the expiry callback, so
					// the heal is unapplied on exactly the units it was applied to.
					global::haxe.root.Array affected = new global::haxe.root.Array(new object[]{});
					global::evtedor.battle.State.instance.scheduler.addTimeout(((int) (( global::evtedor.battle.State.instance.time + flightTime )) ), new global::evtedor.battle.entities.units.Medic_makeShotAtUnit_83__Fun(shotPosY, hitPos_x, heal, affected, _gthis));
				}
				else {
					base.makeShotAtUnit(target);
				}
				
			}
		}
		
		/// <summary>
		/// Dynamic field lookup: each hash of this class's own methods yields a closure bound to
		/// this medic, and any other hash goes to Unit.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1400943935:
				{
					return new global::haxe.lang.Closure(this, "makeShotAtUnit", 1400943935);
				}
				
				
				case 1950860162:
				{
					return new global::haxe.lang.Closure(this, "selectAttackerTarget", 1950860162);
				}
				
				
				case 2057703605:
				{
					return new global::haxe.lang.Closure(this, "selectHealTarget", 2057703605);
				}
				
				
				case 86480780:
				{
					return new global::haxe.lang.Closure(this, "refreshTarget", 86480780);
				}
				
				
				case 117802505:
				{
					return new global::haxe.lang.Closure(this, "update", 117802505);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic calls: selectHealTarget is called directly, the other own methods go through
		/// slowCallField, and unknown hashes go to Unit.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 86480780:
				{
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 117802505:
				{
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 1400943935:
				{
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 1950860162:
				{
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 2057703605:
				{
					return this.selectHealTarget();
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
	}
	/// <summary>
	/// Per-candidate callback of selectHealTarget. It first keeps the nearest wounded unit outside
	/// attack range, narrowing the search radius to that unit's distance. Once a candidate lies
	/// inside attack range, it keeps the lowest health among such candidates. Example with squared
	/// attack range 100 and aggro 400: A at 250 with health 30 becomes the match and the radius
	/// becomes 250. B at 80 with health 50 takes over, with radius 100 and health 50. C at 60 with
	/// health 20 replaces B, and D at 200 is skipped.
	/// </summary>
	public class Medic_selectHealTarget_34__Fun : global::haxe.lang.Function {
		public    int[] searchRangeSq;
		public    int[] searchHealth;
		public    global::evtedor.battle.entities.Unit[] bestMatch;
		public    int attackRangeSq;
		public    global::evtedor.battle.entities.units.Medic _gthis;
		public   Medic_selectHealTarget_34__Fun(int[] searchRangeSq, int[] searchHealth, global::evtedor.battle.entities.Unit[] bestMatch, int attackRangeSq, global::evtedor.battle.entities.units.Medic _gthis) : base(1, 1) {
			this.searchRangeSq = searchRangeSq;
			this.searchHealth = searchHealth;
			this.bestMatch = bestMatch;
			this.attackRangeSq = attackRangeSq;
			this._gthis = _gthis;
		}
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.Unit unit = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.entities.Unit) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.Unit) (__fn_dyn1) )) );
			// Skips the medic itself and units at full health. A negative extId on the medic's
			// squad makes it skip every unit.
			if (((((( (object) (unit) == (object) this._gthis )) || ( unit.health >= unit.stats.health )) || ( this._gthis.squad.extId < 0 )))) {
				return ((double) (this.searchRangeSq[0]) );
			}
			
			// Another unit with the same def is skipped while its health is above half of this
			// medic's max health.
			if (((( (object) (unit.def) == (object) this._gthis.def ) && ( ( unit.health * 2 ) > this._gthis.stats.health )))) {
				return ((double) (this.searchRangeSq[0]) );
			}
			
			int dy = ( this._gthis.posX - unit.posX );
			int outerIndex = ( this._gthis.posY - unit.posY );
			int dist = ( ( dy * dy ) + ( outerIndex * outerIndex ) );
			// Candidates at or beyond the current search radius are ignored.
			if (( dist >= this.searchRangeSq[0] )) {
				return ((double) (this.searchRangeSq[0]) );
			}
			
			if (( this.searchHealth[0] > 0 )) {
				if (( unit.health < this.searchHealth[0] )) {
					this.bestMatch[0] = unit;
					this.searchHealth[0] = unit.health;
				}
				
			}
			else {
				this.bestMatch[0] = unit;
				if (( dist > this.attackRangeSq )) {
					this.searchRangeSq[0] = dist;
				}
				else {
					this.searchRangeSq[0] = this.attackRangeSq;
					this.searchHealth[0] = unit.health;
				}
				
			}
			
			// The current radius goes back to the query on every path.
			return ((double) (this.searchRangeSq[0]) );
		}
		
		
	}
	/// <summary>
	/// Area-heal callback, run for each attacker near the impact point when the heal projectile
	/// lands.
	/// </summary>
	public class Medic_makeShotAtUnit_85__Fun : global::haxe.lang.Function {
		public    int hitPos_y;
		public    int hitPos_x;
		public    int healRangeSq;
		public    int heal;
		public    global::haxe.root.Array affected;
		public    global::evtedor.battle.entities.units.Medic _gthis;
		public   Medic_makeShotAtUnit_85__Fun(int hitPos_y, int hitPos_x, int healRangeSq, int heal, global::haxe.root.Array affected, global::evtedor.battle.entities.units.Medic _gthis) : base(1, 1) {
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.healRangeSq = healRangeSq;
			this.heal = heal;
			this.affected = affected;
			this._gthis = _gthis;
		}
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.Unit unit = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.entities.Unit) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.Unit) (__fn_dyn1) )) );
			// Units at full health are not healed, and a medic whose squad extId is negative heals
			// no one.
			if (((( this._gthis.squad.extId < 0 ) || ( unit.health >= unit.stats.health )))) {
				return ((double) (this.healRangeSq) );
			}
			
			int dX = ( this.hitPos_x - unit.posX );
			int dY = ( this.hitPos_y - unit.posY );
			// The range test is inclusive. Healed units go into affected so the heal effect can be
			// applied and later removed.
			if (( ( ( (( dX * dX )) + (( dY * dY )) ) ) <= this.healRangeSq )) {
				unit.changeHealth(this.heal);
				this.affected.push(unit);
			}
			
			return ((double) (this.healRangeSq) );
		}
		
		
	}
	public class Medic_makeShotAtUnit_98__Fun : global::haxe.lang.Function {
		public    global::haxe.root.Array affected;
		public   Medic_makeShotAtUnit_98__Fun(global::haxe.root.Array affected) : base(0, 0) {
			this.affected = affected;
		}
		
		/// <summary>
		/// Removes the heal effect. Units at 0 health or below are skipped, so unapplyHeal reaches
		/// only units still alive.
		/// </summary>
		public override   object __hx_invoke0_o() {
			int _g = 0;
			int _g1 = this.affected.length;
			while (( _g < _g1 )){
				int i = _g++;
				global::evtedor.battle.entities.Unit a = ((global::evtedor.battle.entities.Unit) (this.affected.__get(i)) );
				if (( a.health > 0 )) {
					a.unapplyHeal();
				}
				
			}
			
			return null;
		}
		
		
	}
	public class Medic_makeShotAtUnit_83__Fun : global::haxe.lang.Function {
		public    int hitPos_y;
		public    int hitPos_x;
		public    int heal;
		public    global::haxe.root.Array affected;
		public    global::evtedor.battle.entities.units.Medic _gthis;
		public   Medic_makeShotAtUnit_83__Fun(int hitPos_y, int hitPos_x, int heal, global::haxe.root.Array affected, global::evtedor.battle.entities.units.Medic _gthis) : base(0, 0) {
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.heal = heal;
			this.affected = affected;
			this._gthis = _gthis;
		}
		
		public override   object __hx_invoke0_o() {
			// The heal radius comes from the def at landing time, not at fire time.
			int range = this._gthis.def.healRangeSq;
			global::evtedor.battle.State.instance.attackers.query(this.hitPos_x, this.hitPos_y, range, new global::evtedor.battle.entities.units.Medic_makeShotAtUnit_85__Fun(this.hitPos_y, this.hitPos_x, range, this.heal, this.affected, this._gthis), default(global::haxe.lang.Function));
			// applyHeal runs only after the whole query has finished. The expiry is scheduled only
			// when at least one unit was healed, at landing time plus stats.period.
			if (( this.affected.length > 0 )) {
				int _g = 0;
				int _g1 = this.affected.length;
				while (( _g < _g1 )){
					int i = _g++;
					((global::evtedor.battle.entities.Unit) (this.affected.__get(i)) ).applyHeal();
				}
				
				global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + this._gthis.stats.period ), new global::evtedor.battle.entities.units.Medic_makeShotAtUnit_98__Fun(this.affected));
			}
			
			return null;
		}
		
		
	}
}
