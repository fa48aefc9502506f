/*
 * Captures the outcome of a finished battle as plain maps and arrays. The constructor stores the
 * end time, victory flag, damage dealt and remaining energy, then runs four setup steps in turn.
 * Each step reads one input (the action map, the squad list, the object collection, the defender
 * hero map) and fills its own fields, and none reads another's output. Building and hero health
 * are stored as the remaining fraction times 10000, rounded up. areAllSquadsDead then queries the
 * finished squad results.
 */
namespace evtedor.battle {
	public class ProcessResult : global::haxe.lang.HxObject {
		
		public ProcessResult(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public ProcessResult(int time, bool victory, double damageDealt, int remainingEnergy, global::haxe.ds.StringMap actions, global::haxe.root.Array squads, bool killSquadsOnLose, global::evtedor.battle.ObjectCollection objects, global::haxe.ds.StringMap defenderHeroes) {
			global::evtedor.battle.ProcessResult.__hx_ctor_evtedor_battle_ProcessResult(this, time, victory, damageDealt, remainingEnergy, actions, squads, killSquadsOnLose, objects, defenderHeroes);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_ProcessResult(global::evtedor.battle.ProcessResult __hx_this, int time, bool victory, double damageDealt, int remainingEnergy, global::haxe.ds.StringMap actions, global::haxe.root.Array squads, bool killSquadsOnLose, global::evtedor.battle.ObjectCollection objects, global::haxe.ds.StringMap defenderHeroes) {
			__hx_this.end = time;
			__hx_this.victory = victory;
			__hx_this.damageDealt = damageDealt;
			__hx_this.remainingEnergy = remainingEnergy;
			__hx_this.setupActionCastCount(actions);
			__hx_this.setupSquadResults(squads, victory, killSquadsOnLose);
			__hx_this.setupBuildingDamage(objects);
			__hx_this.setupDefenderHeroDamage(defenderHeroes);
		}
		
		
		/// <summary>
		/// Builds a fresh map from each action key to that action's stats.castCount, replacing any
		/// earlier map.
		/// </summary>
		public virtual void setupActionCastCount(global::haxe.ds.StringMap actions) {
			global::haxe.ds.StringMap<global::haxe.ds.IntMap> o = new global::haxe.ds.StringMap<global::haxe.ds.IntMap>();
			object key = actions.keys();
			while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(key, "hasNext", 407283053, default(object[])))) {
				string k = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.callField(key, "next", 1224901875, default(object[])));
				o.set(k, ((global::evtedor.battle.actions.Action) (actions.get(k)) ).stats.castCount);
			}
			
			this.actionCastCount = o;
		}
		
		
		/// <summary>
		/// Rebuilds squads and heroesTaken from scratch, so calling it again does not accumulate.
		/// </summary>
		public virtual void setupSquadResults(global::haxe.root.Array battleSquads, bool victory, bool killSquadsOnLose) {
			this.squads = new global::haxe.ds.IntMap<global::evtedor.battle.SquadResult>();
			this.heroesTaken = 0;
			{
				int _g = 0;
				int _g1 = battleSquads.length;
				while (( _g < _g1 )) {
					global::evtedor.battle.Squad s = ((global::evtedor.battle.Squad) (battleSquads[_g]) );
					++_g;
					// Squads with a negative extId get no result and do not count toward
					// heroesTaken.
					if (( s.extId < 0 )) {
						continue;
					}
					
					global::evtedor.battle.SquadResult sr = new global::evtedor.battle.SquadResult();
					// A squad counts as deployed only if every one of its units was deployed, not
					// just some.
					sr.deployed = ( s.deployed && ( s.deployedDone == s.totalCount ) );
					sr.replayIconId = s.unitsDef.replayIconId;
					sr.initialHeroHealth = s.initialHeroHealth;
					sr.initialUnitHealths = s.initialUnitHealths;
					// On a loss with killSquadsOnLose set, every fully deployed squad is recorded
					// as wiped out, whatever its real state.
					if (( ( ( !(victory) && killSquadsOnLose ) && sr.deployed ) )) {
						sr.savedHeroHealth = 0;
						sr.savedUnitHealthes = new global::haxe.root.Array<object>();
						{
							int _g2 = 0;
							global::haxe.root.Array<object> _g3 = sr.initialUnitHealths;
							while (( _g2 < _g3.length )) {
								// One zero is recorded per initial unit health, so the list
								// matches the initial unit count.
								++_g2;
								((global::haxe.root.Array<object>) (sr.savedUnitHealthes) ).push(0);
							}
							
						}
						
						// Every initial unit is counted dead and allDead is set; when the hero has
						// no death position, (0,0) is used instead.
						sr.losses = new global::evtedor.battle.SquadLosses(sr.initialUnitHealths.length, ( (( s.heroDiedAt != null )) ? (s.heroDiedAt) : (new global::evtedor.battle.Vec2(((int) (0) ), ((int) (0) )))), true);
					}
					else {
						// Otherwise the real losses are used; allDead holds when deadCount has
						// reached totalCount.
						sr.losses = new global::evtedor.battle.SquadLosses(s.deadUnitsCount, s.heroDiedAt, ( s.deadCount >= s.totalCount ));
						// The value -1 marks a squad that has no hero or whose hero is at full
						// health.
						sr.savedHeroHealth = ( ( ( s.squadStats.hero != null ) && ( s.heroHealth < s.squadStats.hero.health ) ) ) ? (s.heroHealth) : (((int) (-1) ));
						sr.savedUnitHealthes = new global::haxe.root.Array<object>();
						object key = s.unitHealthes.keys();
						while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(key, "hasNext", 407283053, default(object[])))) {
							int key1 = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.callField(key, "next", 1224901875, default(object[])));
							// Only damaged units are kept, so this list can be shorter than
							// initialUnitHealths; full-health units are implied.
							if (( global::haxe.lang.Runtime.toInt(s.unitHealthes.get(key1)) < s.squadStats.unit.health )) {
								sr.savedUnitHealthes.push(s.unitHealthes.get(key1));
							}
							
						}
						
						if (( global::evtedor.battle.ProcessResult_setupSquadResults_82__Fun.__hx_current == null )) {
							global::evtedor.battle.ProcessResult_setupSquadResults_82__Fun.__hx_current = new global::evtedor.battle.ProcessResult_setupSquadResults_82__Fun();
						}
						
						// The list is sorted ascending by one shared comparator instance, created
						// on first use.
						sr.savedUnitHealthes.sort(global::evtedor.battle.ProcessResult_setupSquadResults_82__Fun.__hx_current);
					}
					
					// A repeated extId overwrites the earlier squad's result.
					this.squads.set(s.extId, sr);
					if (s.heroTaken) {
						this.heroesTaken++;
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Records remaining health for damaged buildings and the extIds of triggered mines.
		/// Undamaged buildings are left out of damage. Example: 250 of 1000 health gives
		/// ceil(2500.0) = 2500, and 1 of 30000 gives ceil(0.33) = 1, so a building with any health
		/// left is not reported as 0.
		/// </summary>
		public virtual void setupBuildingDamage(global::evtedor.battle.ObjectCollection objects) {
			this.damage = new global::haxe.ds.IntMap<int>();
			this.triggeredMines = new global::haxe.root.Array<object>();
			int _g = 0;
			global::evtedor.battle.entities.MapObject[] _g1 = objects.objects;
			while (( _g < _g1.Length )) {
				global::evtedor.battle.entities.MapObject o = _g1[_g];
				++_g;
				{
					global::evtedor.battle.entities.Building b = o as global::evtedor.battle.entities.Building;
					if (( ( ( b != default(global::evtedor.battle.entities.Building) ) && ( b.health < b.stats.health ) ) )) {
						this.damage.set(b.extId, ((int) (global::System.Math.Ceiling((10000.0 * ( ((double) (b.health) ) / ((double) (b.stats.health) ) )))) ));
					}
					
				}
				
				{
					// The mine check runs independently of the building check, for every object.
					global::evtedor.battle.entities.objects.Mine m = o as global::evtedor.battle.entities.objects.Mine;
					if (( ( ( m != default(global::evtedor.battle.entities.objects.Mine) ) && m.triggered ) )) {
						this.triggeredMines.push(((int) (m.extId) ));
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Unlike buildings, every defender hero gets an entry, including undamaged ones, which
		/// record 10000.
		/// </summary>
		public virtual void setupDefenderHeroDamage(global::haxe.ds.StringMap defenderHeroes) {
			this.defenderHeroHealth = new global::haxe.ds.StringMap<int>();
			object key = defenderHeroes.keys();
			while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(key, "hasNext", 407283053, default(object[])))) {
				string k = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.callField(key, "next", 1224901875, default(object[])));
				global::evtedor.battle.entities.Unit u = ((global::evtedor.battle.entities.Unit) (defenderHeroes.get(k)) );
				this.defenderHeroHealth.set(k, ((int) (global::System.Math.Ceiling((10000.0 * ( ((double) (u.health) ) / ((double) (u.stats.health) ) )))) ));
			}
			
		}
		
		
		/// <summary>
		/// Returns false as soon as one squad result is not all dead; with no squad results it
		/// returns true.
		/// </summary>
		public virtual bool areAllSquadsDead() {
			object _g = new global::haxe.ds._IntMap.IntMapValueIterator<global::evtedor.battle.SquadResult>(((global::haxe.ds.IntMap<global::evtedor.battle.SquadResult>) (this.squads) ));
			while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(_g, "hasNext", 407283053, default(object[])))) {
				global::evtedor.battle.SquadResult sr = ((global::evtedor.battle.SquadResult) (global::haxe.lang.Runtime.callField(_g, "next", 1224901875, default(object[]))) );
				if (( !(sr.losses.allDead) )) {
					return false;
				}
				
			}
			
			return true;
		}
		
		
		/// <summary>
		/// Numeric setter for the scalar fields; ints are truncated and other hashes go to the base
		/// class.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1103593566:
				{
					this.remainingEnergy = ((int) (value) );
					return value;
				}
				
				
				case 930772313:
				{
					this.damageDealt = value;
					return value;
				}
				
				
				case 1966565951:
				{
					this.heroesTaken = ((int) (value) );
					return value;
				}
				
				
				case 5047259:
				{
					this.end = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Boxed setter covering every result field, including the maps and arrays, with casts and
		/// conversions per type.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 502415098:
				{
					this.actionCastCount = ((global::haxe.ds.StringMap<global::haxe.ds.IntMap>) (value) );
					return value;
				}
				
				
				case 1103593566:
				{
					this.remainingEnergy = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 922648377:
				{
					this.defenderHeroHealth = ((global::haxe.ds.StringMap<int>) (value) );
					return value;
				}
				
				
				case 930772313:
				{
					this.damageDealt = ((double) (global::haxe.lang.Runtime.toDouble(value)) );
					return value;
				}
				
				
				case 640422761:
				{
					this.triggeredMines = ((global::haxe.root.Array<object>) (value) );
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = ((global::haxe.ds.IntMap<int>) (value) );
					return value;
				}
				
				
				case 1492251769:
				{
					this.squads = ((global::haxe.ds.IntMap<global::evtedor.battle.SquadResult>) (value) );
					return value;
				}
				
				
				case 1966565951:
				{
					this.heroesTaken = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1946840018:
				{
					this.victory = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				case 5047259:
				{
					this.end = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Method hashes return closures bound to this instance; field hashes return the stored
		/// value.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 713989450:
				{
					return new global::haxe.lang.Closure(this, "areAllSquadsDead", 713989450);
				}
				
				
				case 410328297:
				{
					return new global::haxe.lang.Closure(this, "setupDefenderHeroDamage", 410328297);
				}
				
				
				case 1044838752:
				{
					return new global::haxe.lang.Closure(this, "setupBuildingDamage", 1044838752);
				}
				
				
				case 2081849209:
				{
					return new global::haxe.lang.Closure(this, "setupSquadResults", 2081849209);
				}
				
				
				case 1336306941:
				{
					return new global::haxe.lang.Closure(this, "setupActionCastCount", 1336306941);
				}
				
				
				case 502415098:
				{
					return this.actionCastCount;
				}
				
				
				case 1103593566:
				{
					return this.remainingEnergy;
				}
				
				
				case 922648377:
				{
					return this.defenderHeroHealth;
				}
				
				
				case 930772313:
				{
					return this.damageDealt;
				}
				
				
				case 640422761:
				{
					return this.triggeredMines;
				}
				
				
				case 501518447:
				{
					return this.damage;
				}
				
				
				case 1492251769:
				{
					return this.squads;
				}
				
				
				case 1966565951:
				{
					return this.heroesTaken;
				}
				
				
				case 1946840018:
				{
					return this.victory;
				}
				
				
				case 5047259:
				{
					return this.end;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1103593566:
				{
					return ((double) (this.remainingEnergy) );
				}
				
				
				case 930772313:
				{
					return this.damageDealt;
				}
				
				
				case 1966565951:
				{
					return ((double) (this.heroesTaken) );
				}
				
				
				case 5047259:
				{
					return ((double) (this.end) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call entry: the setup methods return null after running, and areAllSquadsDead
		/// returns its bool.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			switch (hash) {
				case 713989450:
				{
					return this.areAllSquadsDead();
				}
				
				
				case 410328297:
				{
					this.setupDefenderHeroDamage(((global::haxe.ds.StringMap) (dynargs[0]) ));
					break;
				}
				
				
				case 1044838752:
				{
					this.setupBuildingDamage(((global::evtedor.battle.ObjectCollection) (dynargs[0]) ));
					break;
				}
				
				
				case 2081849209:
				{
					this.setupSquadResults(((global::haxe.root.Array) (dynargs[0]) ), global::haxe.lang.Runtime.toBool(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				
				case 1336306941:
				{
					this.setupActionCastCount(((global::haxe.ds.StringMap) (dynargs[0]) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("actionCastCount");
			baseArr.push("remainingEnergy");
			baseArr.push("defenderHeroHealth");
			baseArr.push("damageDealt");
			baseArr.push("triggeredMines");
			baseArr.push("damage");
			baseArr.push("squads");
			baseArr.push("heroesTaken");
			baseArr.push("victory");
			baseArr.push("end");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// Keyed by action key; each value is the action's castCount map.
		/// </summary>
		public global::haxe.ds.StringMap<global::haxe.ds.IntMap> actionCastCount;
		
		public int remainingEnergy;
		
		public global::haxe.ds.StringMap<int> defenderHeroHealth;
		
		public double damageDealt;
		
		public global::haxe.root.Array<object> triggeredMines;
		
		/// <summary>
		/// Keyed by building extId, holding remaining health scaled to 10000, for damaged buildings
		/// only.
		/// </summary>
		public global::haxe.ds.IntMap<int> damage;
		
		/// <summary>
		/// Keyed by squad extId; holds only squads with a non-negative extId.
		/// </summary>
		public global::haxe.ds.IntMap<global::evtedor.battle.SquadResult> squads;
		
		public int heroesTaken;
		
		public bool victory;
		
		/// <summary>
		/// The time value passed to the constructor as the battle's end.
		/// </summary>
		public int end;
		
	}
}
