/*
 * Holds the whole state of one battle simulation and drives it: init builds a single State from
 * definitions and an initial description, update and advance step it in 100 ms ticks, execute runs
 * player actions, and endBattle, winBattle and loseBattle schedule the final result. Construction
 * runs in a fixed order: attacker stats are built from squads, action levels, hero skills and
 * perks, then actions and squads are made, then map objects, defender heroes and defender perks,
 * and finally every map object is initialised. Only one State is current at a time through the
 * static instance field, which the constructor sets and done clears. Energy is kept scaled by 100
 * and random draws come from a seeded sequence in rnd. The __hx_ methods at the end give the Haxe
 * runtime access to fields and methods by name.
 */
namespace evtedor.battle {
	/// <summary>
	/// The battle singleton; it owns the unit and object collections, the scheduler, the action map
	/// and the running result, and most battle code reaches them through State.instance.
	/// </summary>
	public class State : global::haxe.lang.HxObject {
		/// <summary>
		/// Builds an instance with no field setup at all and without touching State.instance, so
		/// none of the invariants the other constructor establishes hold for it.
		/// </summary>
		public State(global::haxe.lang.EmptyObject empty) {
		}
		
		/// <summary>
		/// All real setup lives in the static __hx_ctor_evtedor_battle_State, so a change to
		/// construction belongs there rather than here.
		/// </summary>
		public State(global::evtedor.battle.Defs defs, global::evtedor.battle.InitState desc, global::evtedor.battle.IEventHandler handler) {
			unchecked {
				#line 113 "src/evtedor/battle/State.hx"
				global::evtedor.battle.State.__hx_ctor_evtedor_battle_State(this, defs, desc, handler);
			}
			#line default
		}
		
		/// <summary>
		/// Runs the whole construction sequence; the order of the steps below matters because later
		/// steps read what earlier ones stored on the object or in the shared stats.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_State(global::evtedor.battle.State __hx_this, global::evtedor.battle.Defs defs, global::evtedor.battle.InitState desc, global::evtedor.battle.IEventHandler handler) {
			unchecked {
				#line 498 "src/evtedor/battle/State.hx"
				// Starting values for the effect counters, the end-of-battle fields and nextFxId;
				// result stays null until a battle end has been processed, and isBattleFinished
				// and advance test exactly that.
				__hx_this.paratroopsHealthBonusPercent = 0;
				 __hx_this.freezeArmorReduction = 0;
				 __hx_this.medkitArmor = 0;
				 // The scheduler must exist before anything can call addTimeout, including code
				 // reached while map objects are created and initialised further down.
				 __hx_this.scheduler = new global::evtedor.battle.Scheduler();
				 __hx_this.result = default(global::evtedor.battle.ProcessResult);
				 __hx_this.endResult = false;
				 __hx_this.endTimeout = default(global::evtedor.battle._Scheduler.TimeoutEvent);
				 __hx_this.retreat = false;
				 __hx_this.nextFxId = 0;
				#line 116 "src/evtedor/battle/State.hx"
				// The singleton is published before the rest of construction, so code reached
				// during construction through State.instance sees this object; init clears it
				// again if any later step throws.
				global::evtedor.battle.State.instance = ((global::evtedor.battle.State) (__hx_this) );
				 __hx_this.eventHandler = handler;
				 // defs has to be assigned before createEmptyStats runs, because that method reads
				 // this.defs rather than its own defs parameter.
				 __hx_this.defs = defs;
				 __hx_this.mapId = desc.mapId;
				 // nextUnitId is the one id counter for map objects (through createEntityId) and
				 // defender heroes alike, so map objects receive ids 0, 1, 2 ... and heroes
				 // continue after them.
				 __hx_this.nextUnitId = 0;
				 __hx_this.time = 0;
				 // The seed becomes the first state of the sequence advanced by rnd; the same seed
				 // with the same order of rnd calls yields the same battle.
				 __hx_this.random = desc.seed;
				#line 124 "src/evtedor/battle/State.hx"
				// These statics outlive a single State, so they are reset here to make each battle
				// start from the same values whatever a previous battle left behind.
				global::evtedor.battle.effects._EffectSourceId.EffectSourceId_Impl_.nextId = 1;
				#line 125 "src/evtedor/battle/State.hx"
				global::evtedor.battle.DamageAttackSlowStats.effectSources = null;
				 __hx_this.killSquadsOnLose = desc.killSquadsOnLose;
				 __hx_this.mode = new global::evtedor.battle.modes.NormalMode();
				#line 131 "src/evtedor/battle/State.hx"
				// Gives one empty SquadStats per squad in desc.squads; the index of each entry
				// matches the squad's position in that list throughout the steps below.
				global::evtedor.battle.AttackerMods stats = __hx_this.createEmptyStats(desc);
				 // Must run before createActionMap, which builds one action per entry that this
				 // step places in stats.abils.
				 __hx_this.fillRootAbils(stats, desc);
				 // Hero skills and then attacker perks change the shared stats before the action
				 // map and squads are built from them, so their effects are already in place when
				 // actions and squads read the stats.
				 __hx_this.applyHeroSkills(stats, desc, defs);
				 __hx_this.putAttackerPerksToStats(stats, desc.attackerPerks, defs);
				 // Unit and hero stats are initialised from squad levels here, before createSquads
				 // hands the same SquadStats objects to the Squad constructors.
				 __hx_this.initUnitStatesInSquads(stats.squads, desc.squads);
				 __hx_this.actions = __hx_this.createActionMap(stats, desc, defs);
				 __hx_this.createSquads(stats.squads, desc.squads);
				#line 262 "src/evtedor/battle/State.hx"
				 // The map definition is looked up by id; its contour feeds both the occupancy
				 // grid and the battle map, and execute and the position checks look it up again
				 // the same way.
				 global::evtedor.battle.MapDef map = ((global::evtedor.battle.MapDef) (((global::haxe.ds.StringMap) ((object) (defs.maps) )).get(__hx_this.mapId)) );
				 __hx_this.occupancy = new global::evtedor.battle.OccupancyMap(map.contour);
				 __hx_this.map = new global::evtedor.battle.BattleMap(map.contour);
				 __hx_this.battleLength = global::evtedor.battle.Defs.get_MAX_DURATION();
				#line 267 "src/evtedor/battle/State.hx"
				 // One slot per described object, filled in the same order as desc.objects, so
				 // mapObjects[i] always comes from desc.objects[i].
				 global::evtedor.battle.entities.MapObject[] mapObjects = new global::evtedor.battle.entities.MapObject[desc.objects.length];
				{
					int objIndex = 0;
					int objCount = desc.objects.length;
					while (( objIndex < objCount )) {
						int i = objIndex++;
						#line 270 "src/evtedor/battle/State.hx"
						 global::evtedor.battle.ObjectState objDesc = ((global::evtedor.battle.ObjectState) (desc.objects.__get(i)) );
						#line 271 "src/evtedor/battle/State.hx"
						 global::evtedor.battle.MapObjectDef objDef = ((global::evtedor.battle.MapObjectDef) (((global::haxe.ds.StringMap) ((object) (defs.objects) )).get(objDesc.def)) );
						#line 272 "src/evtedor/battle/State.hx"
						// An object whose def id is not in defs.objects stops construction with an
						// error naming that id, and init then clears the singleton and rethrows.
						if (( objDef == null )) {
							#line 272 "src/evtedor/battle/State.hx"
							throw global::haxe.lang.HaxeException.wrap((( "invalid object def \'" + objDesc.def ) + "\'" ));
						}
						#line 277 "src/evtedor/battle/State.hx"
						// Each object is created through the constructor function stored on its
						// def, receiving the def, its description and a fresh entity id; the id
						// travels in the numeric slot with Runtime.undefined marking the matching
						// object slot as empty.
						mapObjects[i] = ((global::evtedor.battle.entities.MapObject) (objDef.ctor.__hx_invoke3_o(((double) (0) ), objDef, ((double) (0) ), objDesc, ((double) (__hx_this.createEntityId()) ), global::haxe.lang.Runtime.undefined)) );
					}
				}
				#line 279 "src/evtedor/battle/State.hx"
				 __hx_this.objects = new global::evtedor.battle.ObjectCollection(mapObjects);
				#line 283 "src/evtedor/battle/State.hx"
				 // The attacker and defender collections must exist before createDefenderHeroes
				 // adds heroes to defenders and before any attacker is added.
				 __hx_this.attackers = new global::evtedor.battle.UnitCollection(256);
				 __hx_this.defenders = new global::evtedor.battle.UnitCollection(32);
				#line 286 "src/evtedor/battle/State.hx"
				 // The starting energy is stored as given, in the same scaled units that
				 // changeEnergy and isEnoughEnergy use; getEnergy divides by 100 for display.
				 __hx_this.energy = desc.energy;
				#line 287 "src/evtedor/battle/State.hx"
				 __hx_this.energyGainBonus = stats.energyGainBoost;
				 __hx_this.defenderHeroes = __hx_this.createDefenderHeroes(desc, defs);
				 // The defenders' tree is built once here from the heroes just added; the units
				 // that applyDefenterHeroSkills then walks are those same heroes.
				 __hx_this.defenders.tree.build(__hx_this.defenders.units, __hx_this.defenders.count);
				 __hx_this.applyDefenterHeroSkills(__hx_this.defenders, desc.heroes, defs);
				 // Defender perks are applied only after the heroes and their skills, so any
				 // global defender effect here sees the defenders already in place.
				 __hx_this.applyDefenterPerks(desc.defenderPerks, defs);
				#line 328 "src/evtedor/battle/State.hx"
				 // Starting at -1 makes the count end one below the number of Building objects;
				 // with seven buildings it ends at 6.
				 int buildingCount = -1;
				{
					int index = 0;
					while (( index < mapObjects.Length )) {
						#line 333 "src/evtedor/battle/State.hx"
						 global::evtedor.battle.entities.MapObject o = mapObjects[index];
						#line 333 "src/evtedor/battle/State.hx"
						++index;
						#line 334 "src/evtedor/battle/State.hx"
						if (( o is global::evtedor.battle.entities.Building )) {
							#line 334 "src/evtedor/battle/State.hx"
							++buildingCount;
						}
						#line 335 "src/evtedor/battle/State.hx"
						// Every object is initialised only after all objects, heroes and perks
						// exist, so init can rely on the whole battle being built.
						o.init();
					}
				}
				 // hq is read straight away, so it must already be assigned by this point; in the
				 // shown code only setHq or a reflective field write assign it.
				 int hqHealth = __hx_this.hq.stats.health;
				 // Same formula as calculatePerBuildingHqDamage: with HQ health 1000 and a count
				 // of 6, 1000 * 70 / 600 = 116.7 against a cap of 200, giving 116; with a count of
				 // 0 the double division yields infinity and the 20% cap of 200 wins.
				 __hx_this.perBuildingHqDamage = ((int) (global::System.Math.Min(( hqHealth * ( 70.0 / ( 100 * buildingCount ) ) ), ( hqHealth * 0.2 ))) );
				 // The damage already present on buildings at start is recorded as a baseline, so
				 // endBattle reports only the damage added during this battle.
				 __hx_this.initialDamageDone = __hx_this.getDamageDone();
			}
			#line default
		}
		
		
		/// <summary>
		/// The per-building HQ damage as a pure function: the smaller of 70% of HQ health spread
		/// over buildingCount and 20% of HQ health, truncated to int; for health 2000 and 10
		/// buildings that is min(140, 400) = 140.
		/// </summary>
		public static int calculatePerBuildingHqDamage(int hqHealth, int buildingCount) {
			unchecked {
				#line 516 "src/evtedor/battle/State.hx"
				return ((int) (global::System.Math.Min(( hqHealth * ( 70.0 / ( 100 * buildingCount ) ) ), ( hqHealth * 0.2 ))) );
			}
			#line default
		}
		
		
		/// <summary>
		/// Creates the one current State; callers get back State.instance, which the constructor
		/// itself assigned.
		/// </summary>
		public static global::evtedor.battle.State init(global::evtedor.battle.Defs defs, global::evtedor.battle.InitState desc, global::evtedor.battle.IEventHandler handler) {
			unchecked {
				#line 152 "src/evtedor/battle/State.hx"
				// A second init without an intervening done fails here, before any construction
				// work or static reset happens.
				if (( global::evtedor.battle.State.instance != default(global::evtedor.battle.State) )) {
					#line 152 "src/evtedor/battle/State.hx"
					throw global::haxe.lang.HaxeException.wrap("already initialized!");
				}
				#line 156 "src/evtedor/battle/State.hx"
				try {
					#line 157 "src/evtedor/battle/State.hx"
					new global::evtedor.battle.State(defs, desc, handler);
				}
				#line 156 "src/evtedor/battle/State.hx"
				catch (global::System.Exception exception) {
					#line 156 "src/evtedor/battle/State.hx"
					// The exception is also recorded in the runtime's exception holder before the
					// singleton is cleared, and the bare throw keeps the original stack trace.
					global::haxe.lang.Exceptions.exception = exception;
					#line 159 "src/evtedor/battle/State.hx"
					// The constructor published itself early, so a failed construction would
					// otherwise leave a half-built State as the current instance and block every
					// later init.
					global::evtedor.battle.State.instance = default(global::evtedor.battle.State);
					#line 160 "src/evtedor/battle/State.hx"
					throw;
				}
				#line 163 "src/evtedor/battle/State.hx"
				return global::evtedor.battle.State.instance;
			}
			#line default
		}
		
		
		/// <summary>
		/// Maps action names to the functions that build their Action objects; filled once by the
		/// static constructor and consulted by createActionMap.
		/// </summary>
		public static global::haxe.ds.StringMap actionCtors;
		
		/// <summary>
		/// Spacing in milliseconds per building that chainDestroyBuildings uses to report how long
		/// its chain will take.
		/// </summary>
		public static int CHAIN_DESTROY_BUILDING_DELAY;
		
		public static readonly int VERSION;
		
		/// <summary>
		/// The current battle; non-null from the start of construction until done, and cleared
		/// again by init if construction fails.
		/// </summary>
		public static global::evtedor.battle.State instance;
		
		/// <summary>
		/// Copied from the attacker stats' energyGainBoost during construction after hero skills
		/// and perks have been applied to those stats.
		/// </summary>
		public int energyGainBonus;
		
		/// <summary>
		/// Starts at 0 for each battle.
		/// </summary>
		public int nextFxId;
		
		/// <summary>
		/// Holds the map objects in the order of desc.objects; chainDestroyBuildings and
		/// getDamageDone scan its array directly.
		/// </summary>
		public global::evtedor.battle.ObjectCollection objects;
		
		public global::evtedor.battle.UnitCollection attackers;
		
		public global::evtedor.battle.UnitCollection defenders;
		
		/// <summary>
		/// Defender hero units keyed by the heroId of their description; the same units are also in
		/// defenders.
		/// </summary>
		public global::haxe.ds.StringMap defenderHeroes;
		
		public global::evtedor.battle.IEventHandler eventHandler;
		
		public global::evtedor.battle.Defs defs;
		
		public string mapId;
		
		/// <summary>
		/// Battle time in milliseconds, raised only in whole 100 ms ticks by advance; scheduling
		/// for timeouts and the end of battle is measured against it.
		/// </summary>
		public int time;
		
		/// <summary>
		/// Squad objects in the same order as desc.squads; squadIds translates an external squad id
		/// to an index in this list.
		/// </summary>
		public global::haxe.root.Array squads;
		
		public global::haxe.ds.IntMap squadIds;
		
		public global::evtedor.battle.OccupancyMap occupancy;
		
		/// <summary>
		/// Current state of the random sequence; each rnd call replaces it, so any extra or
		/// reordered call changes every later draw.
		/// </summary>
		public int random;
		
		/// <summary>
		/// Set to a NormalMode in the constructor; it is told about updates, actions, battle
		/// endings, HQ destruction and killed squads.
		/// </summary>
		public global::evtedor.battle.modes.Mode mode;
		
		/// <summary>
		/// Action objects keyed by action name, holding only actions the attacker has at a level of
		/// zero or more.
		/// </summary>
		public global::haxe.ds.StringMap actions;
		
		/// <summary>
		/// Energy scaled by 100: a stored 1250 reads as 12 through getEnergy, while isEnoughEnergy
		/// compares in the scaled units.
		/// </summary>
		protected int energy;
		
		/// <summary>
		/// Set once through setHq; a second call throws.
		/// </summary>
		public global::evtedor.battle.entities.objects.HQ hq;
		
		/// <summary>
		/// Computed once at the end of construction and applied by damageHqForDestroyedBuilding on
		/// each call.
		/// </summary>
		public int perBuildingHqDamage;
		
		public bool retreat;
		
		/// <summary>
		/// The pending end-of-battle callback while one is scheduled, otherwise null; endBattle,
		/// winBattle and cancelEndBattle use it to avoid scheduling two endings.
		/// </summary>
		public global::evtedor.battle._Scheduler.TimeoutEvent endTimeout;
		
		/// <summary>
		/// Whether the pending or completed ending is a victory; endBattle lets a victory replace a
		/// pending loss but never the other way round.
		/// </summary>
		public bool endResult;
		
		/// <summary>
		/// Null while the battle is running; advance stops ticking and isBattleFinished returns
		/// true once it is set.
		/// </summary>
		public global::evtedor.battle.ProcessResult result;
		
		/// <summary>
		/// Building damage measured right after construction, subtracted in endBattle.
		/// </summary>
		public double initialDamageDone;
		
		public bool killSquadsOnLose;
		
		public global::evtedor.battle.Scheduler scheduler;
		
		/// <summary>
		/// Null until the first addArtilleryBoost call creates the list.
		/// </summary>
		public global::haxe.root.Array artilleryBoost;
		
		public int medkitArmor;
		
		public int freezeArmorReduction;
		
		public int paratroopsHealthBonusPercent;
		
		/// <summary>
		/// Null until the first addParatroopsDamageAttackSlow call creates the list.
		/// </summary>
		public global::haxe.root.Array paratroopsDamageAttackSlow;
		
		/// <summary>
		/// Next id handed out by createEntityId and by createDefenderHeroes; it only grows during a
		/// battle.
		/// </summary>
		public int nextUnitId;
		
		/// <summary>
		/// The map's extent and its objects and defenders by position.
		/// </summary>
		public global::evtedor.battle.BattleMap map;
		
		/// <summary>
		/// The longest a battle can last, in milliseconds.
		/// </summary>
		public int battleLength;
		
		/// <summary>
		/// Runs once per process: it sets VERSION, builds the action name table and sets the chain
		/// destroy delay shared by every battle.
		/// </summary>
		static State() {
			unchecked {
				#line 29 "src/evtedor/battle/State.hx"
				global::evtedor.battle.State.VERSION = 52;
				#line 90 "src/evtedor/battle/State.hx"
				global::haxe.ds.StringMap ctors = new global::haxe.ds.StringMap();
				// Each action factory is a single shared function object, created only the first
				// time it is needed, so repeated registration reuses the same instance.
				if (( State_Anon_165__Fun.__hx_current == null )) {
					State_Anon_165__Fun.__hx_current = new State_Anon_165__Fun();
				}
				// Eleven action names are registered below; an action name present in the
				// definitions but not here makes createActionMap throw "Unknown action".
				ctors.set("deploy", ((object) (State_Anon_165__Fun.__hx_current) ));
				if (( State_Anon_166__Fun.__hx_current == null )) {
					State_Anon_166__Fun.__hx_current = new State_Anon_166__Fun();
				}
				ctors.set("deployMark", ((object) (State_Anon_166__Fun.__hx_current) ));
				if (( State_Anon_167__Fun.__hx_current == null )) {
					State_Anon_167__Fun.__hx_current = new State_Anon_167__Fun();
				}
				ctors.set("retreat", ((object) (State_Anon_167__Fun.__hx_current) ));
				if (( State_Anon_168__Fun.__hx_current == null )) {
					State_Anon_168__Fun.__hx_current = new State_Anon_168__Fun();
				}
				ctors.set("artillery", ((object) (State_Anon_168__Fun.__hx_current) ));
				if (( State_Anon_169__Fun.__hx_current == null )) {
					State_Anon_169__Fun.__hx_current = new State_Anon_169__Fun();
				}
				ctors.set("flare", ((object) (State_Anon_169__Fun.__hx_current) ));
				if (( State_Anon_170__Fun.__hx_current == null )) {
					State_Anon_170__Fun.__hx_current = new State_Anon_170__Fun();
				}
				ctors.set("napalm", ((object) (State_Anon_170__Fun.__hx_current) ));
				if (( State_Anon_171__Fun.__hx_current == null )) {
					State_Anon_171__Fun.__hx_current = new State_Anon_171__Fun();
				}
				ctors.set("enrage", ((object) (State_Anon_171__Fun.__hx_current) ));
				if (( State_Anon_172__Fun.__hx_current == null )) {
					State_Anon_172__Fun.__hx_current = new State_Anon_172__Fun();
				}
				ctors.set("medkit", ((object) (State_Anon_172__Fun.__hx_current) ));
				if (( State_Anon_173__Fun.__hx_current == null )) {
					State_Anon_173__Fun.__hx_current = new State_Anon_173__Fun();
				}
				ctors.set("freeze", ((object) (State_Anon_173__Fun.__hx_current) ));
				if (( State_Anon_174__Fun.__hx_current == null )) {
					State_Anon_174__Fun.__hx_current = new State_Anon_174__Fun();
				}
				ctors.set("smoke", ((object) (State_Anon_174__Fun.__hx_current) ));
				if (( State_Anon_175__Fun.__hx_current == null )) {
					State_Anon_175__Fun.__hx_current = new State_Anon_175__Fun();
				}
				ctors.set("paratroops", ((object) (State_Anon_175__Fun.__hx_current) ));
				global::evtedor.battle.State.actionCtors = ctors;
				#line 81 "src/evtedor/battle/State.hx"
				// Used as a multiplier of the building count in chainDestroyBuildings' return
				// value.
				global::evtedor.battle.State.CHAIN_DESTROY_BUILDING_DELAY = 100;
			}
			#line default
		}
		
		
		/// <summary>
		/// Returns null until the end-of-battle handling has stored a result.
		/// </summary>
		public virtual global::evtedor.battle.ProcessResult getResult() {
			unchecked {
				#line 695 "src/evtedor/battle/State.hx"
				return this.result;
			}
			#line default
		}
		
		
		/// <summary>
		/// Returns the very same Scheduler held in the scheduler field, not a separate object.
		/// </summary>
		public global::evtedor.battle.Scheduler getStackableEffectFactory() {
			unchecked {
				#line 166 "src/evtedor/battle/State.hx"
				return this.scheduler;
			}
			#line default
		}
		
		
		public void addParatroopsDamageAttackSlow(global::evtedor.battle.DamageAttackSlowStats stats) {
			unchecked {
				#line 170 "src/evtedor/battle/State.hx"
				// The list is created on the first call, so readers must expect null when nothing
				// has been added; each call appends, so the same stats added twice appear twice.
				if (( this.paratroopsDamageAttackSlow == default(global::haxe.root.Array) )) {
					#line 171 "src/evtedor/battle/State.hx"
					this.paratroopsDamageAttackSlow = new global::haxe.root.Array(new object[]{});
				}
				#line 172 "src/evtedor/battle/State.hx"
				this.paratroopsDamageAttackSlow.push(stats);
			}
			#line default
		}
		
		
		public void addArtilleryBoost(global::evtedor.battle.actions.ArtilleryBoostStats stats) {
			unchecked {
				#line 176 "src/evtedor/battle/State.hx"
				// Same lazy creation as the paratroops list: null until the first boost arrives,
				// after which boosts accumulate in call order.
				if (( this.artilleryBoost == default(global::haxe.root.Array) )) {
					#line 177 "src/evtedor/battle/State.hx"
					this.artilleryBoost = new global::haxe.root.Array(new object[]{});
				}
				#line 178 "src/evtedor/battle/State.hx"
				this.artilleryBoost.push(stats);
			}
			#line default
		}
		
		
		public int getSquadIndex(int squadId) {
			unchecked {
				#line 182 "src/evtedor/battle/State.hx"
				// A missing id gives null from the map, which is turned into an error naming the
				// id rather than a default index.
				object index = this.squadIds.get(squadId);
				#line 184 "src/evtedor/battle/State.hx"
				if (( index == null )) {
					#line 184 "src/evtedor/battle/State.hx"
					throw global::haxe.lang.HaxeException.wrap(( "invalid squad id: " + global::haxe.lang.Runtime.toString(squadId) ));
				}
				#line 188 "src/evtedor/battle/State.hx"
				// The stored value is the squad's position in squads, as set by createSquads.
				return global::haxe.lang.Runtime.toInt(index);
			}
			#line default
		}
		
		
		/// <summary>
		/// Builds attacker stats with one SquadStats per described squad plus an empty ability map
		/// that fillRootAbils fills next.
		/// </summary>
		public global::evtedor.battle.AttackerMods createEmptyStats(global::evtedor.battle.InitState desc) {
			unchecked {
				#line 193 "src/evtedor/battle/State.hx"
				global::evtedor.battle.AttackerMods stats = new global::evtedor.battle.AttackerMods();
				#line 194 "src/evtedor/battle/State.hx"
				stats.squads = new global::evtedor.battle.SquadStats[desc.squads.length];
				#line 195 "src/evtedor/battle/State.hx"
				stats.abils = new global::haxe.ds.StringMap();
				#line 196 "src/evtedor/battle/State.hx"
				{
					#line 196 "src/evtedor/battle/State.hx"
					int index = 0;
					#line 196 "src/evtedor/battle/State.hx"
					int count = desc.squads.length;
					#line 196 "src/evtedor/battle/State.hx"
					while (( index < count )) {
						#line 199 "src/evtedor/battle/State.hx"
						int i = index++;
						#line 200 "src/evtedor/battle/State.hx"
						global::evtedor.battle.SquadState squadDesc = ((global::evtedor.battle.SquadState) (desc.squads.__get(i)) );
						#line 201 "src/evtedor/battle/State.hx"
						stats.squads[i] = new global::evtedor.battle.SquadStats();
						#line 202 "src/evtedor/battle/State.hx"
						// Hero stats are made only for a hero that exists and has health above
						// zero, so a dead hero's squad gets no hero entry; the same test gates
						// hero skills in applyHeroSkills.
						if (( ( squadDesc.hero != default(global::evtedor.battle.HeroState) ) && ( squadDesc.hero.health > 0 ) )) {
							#line 203 "src/evtedor/battle/State.hx"
							string heroId = squadDesc.hero.def;
							#line 204 "src/evtedor/battle/State.hx"
							global::evtedor.battle.UnitDef heroDef = ((global::evtedor.battle.UnitDef) (((global::haxe.ds.StringMap) ((object) (this.defs.heroes) )).get(squadDesc.hero.def)) );
							#line 205 "src/evtedor/battle/State.hx"
							stats.squads[i].hero = new global::evtedor.battle.UnitStats(heroId, heroDef);
						}
						#line 207 "src/evtedor/battle/State.hx"
						// Unit stats are made only when the squad names a unit def; a squad can
						// end up with a hero, a unit, both or neither.
						if (( squadDesc.def != null )) {
							#line 208 "src/evtedor/battle/State.hx"
							string defId = squadDesc.def;
							#line 209 "src/evtedor/battle/State.hx"
							global::evtedor.battle.UnitDef defDef = ((global::evtedor.battle.UnitDef) (((global::haxe.ds.StringMap) ((object) (this.defs.units) )).get(squadDesc.def)) );
							#line 210 "src/evtedor/battle/State.hx"
							stats.squads[i].unit = new global::evtedor.battle.UnitStats(defId, defDef);
						}
					}
				}
				#line 213 "src/evtedor/battle/State.hx"
				return stats;
			}
			#line default
		}
		
		
		/// <summary>
		/// Turns each action level in desc.actions into an AbilStats entry keyed by action id,
		/// skipping those with a negative level.
		/// </summary>
		public void fillRootAbils(global::evtedor.battle.AttackerMods stats, global::evtedor.battle.InitState desc) {
			unchecked {
				#line 216 "src/evtedor/battle/State.hx"
				global::haxe.ds.StringMap actions = ((global::haxe.ds.StringMap) ((object) (desc.actions) ));
				#line 217 "src/evtedor/battle/State.hx"
				object keys = new global::haxe.ds._StringMap.StringMapKeyIterator(actions);
				#line 217 "src/evtedor/battle/State.hx"
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(keys, "hasNext", 407283053, ((object[]) (null) )))) {
					#line 219 "src/evtedor/battle/State.hx"
					string actionId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.callField(keys, "next", 1224901875, ((object[]) (null) )));
					#line 221 "src/evtedor/battle/State.hx"
					object level = actions.get(actionId);
					#line 222 "src/evtedor/battle/State.hx"
					// A negative level marks an action the attacker does not have; it gets no
					// stats entry and therefore no Action in createActionMap.
					if (( global::haxe.lang.Runtime.toInt(level) < 0 )) {
						continue;
					}
					#line 224 "src/evtedor/battle/State.hx"
					// Recorded cast counts are used when desc.actionCastCount is present and holds
					// this action; otherwise the action starts with an empty map.
					global::haxe.ds.IntMap casts = ( (( ( desc.actionCastCount != null ) && ((global::haxe.ds.StringMap) ((object) (desc.actionCastCount) )).exists(actionId) )) ? (((global::haxe.ds.IntMap) (((global::haxe.ds.StringMap) ((object) (desc.actionCastCount) )).get(actionId)) )) : (new global::haxe.ds.IntMap()) );
					#line 225 "src/evtedor/battle/State.hx"
					stats.abils.set(actionId, new global::evtedor.battle.AbilStats(global::haxe.lang.Runtime.toInt(level), casts));
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Applies every effect of every skill of each living attacker hero to the shared stats,
		/// passing the squad index so effects can target that squad.
		/// </summary>
		public void applyHeroSkills(global::evtedor.battle.AttackerMods stats, global::evtedor.battle.InitState desc, global::evtedor.battle.Defs defs) {
			unchecked {
				#line 227 "src/evtedor/battle/State.hx"
				{
					#line 227 "src/evtedor/battle/State.hx"
					int index = 0;
					#line 227 "src/evtedor/battle/State.hx"
					int count = desc.squads.length;
					#line 227 "src/evtedor/battle/State.hx"
					while (( index < count )) {
						#line 230 "src/evtedor/battle/State.hx"
						int i = index++;
						#line 231 "src/evtedor/battle/State.hx"
						global::evtedor.battle.SquadState squadDesc = ((global::evtedor.battle.SquadState) (desc.squads.__get(i)) );
						#line 233 "src/evtedor/battle/State.hx"
						// Only heroes that exist, have health above zero and carry a skill list
						// contribute; any other squad is skipped.
						if (( ( ( squadDesc.hero != default(global::evtedor.battle.HeroState) ) && ( squadDesc.hero.health > 0 ) ) && ( squadDesc.hero.skills != null ) )) {
							#line 237 "src/evtedor/battle/State.hx"
							int skillIndex = 0;
							#line 237 "src/evtedor/battle/State.hx"
							int skillCount = squadDesc.hero.skills.length;
							#line 237 "src/evtedor/battle/State.hx"
							while (( skillIndex < skillCount )) {
								#line 238 "src/evtedor/battle/State.hx"
								int sid = skillIndex++;
								#line 239 "src/evtedor/battle/State.hx"
								global::evtedor.battle.HeroSkillState heroSkill = ((global::evtedor.battle.HeroSkillState) (squadDesc.hero.skills.__get(sid)) );
								global::evtedor.battle.skills.SkillDef skill = ((global::evtedor.battle.skills.SkillDef) (((global::haxe.ds.StringMap) ((object) (defs.skills) )).get(heroSkill.def)) );
								#line 240 "src/evtedor/battle/State.hx"
								int effectIndex = 0;
								#line 240 "src/evtedor/battle/State.hx"
								int effectCount = skill.effects.Length;
								#line 240 "src/evtedor/battle/State.hx"
								while (( effectIndex < effectCount )) {
									#line 243 "src/evtedor/battle/State.hx"
									int eid = effectIndex++;
									#line 245 "src/evtedor/battle/State.hx"
									global::evtedor.battle.skills.SkillEffectDef effect = skill.effects[eid];
									#line 246 "src/evtedor/battle/State.hx"
									// powers runs parallel to the skill's effects, so effect
									// number eid takes powers[eid]; a skill with three effects
									// needs three powers.
									int power = global::haxe.lang.Runtime.toInt(((global::evtedor.battle.HeroSkillState) (squadDesc.hero.skills.__get(sid)) ).powers.__get(eid));
									#line 247 "src/evtedor/battle/State.hx"
									// The squad index i tells the effect which squad's stats to
									// change.
									effect.applyAttacker(i, power, stats);
								}
							}
						}
					}
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Applies attacker perks: every effect of the perk's skill def is applied at the perk's
		/// level.
		/// </summary>
		public void putAttackerPerksToStats(global::evtedor.battle.AttackerMods stats, global::haxe.ds.StringMap attackerPerks, global::evtedor.battle.Defs defs) {
			unchecked {
				#line 253 "src/evtedor/battle/State.hx"
				object keys = new global::haxe.ds._StringMap.StringMapKeyIterator(attackerPerks);
				#line 253 "src/evtedor/battle/State.hx"
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(keys, "hasNext", 407283053, ((object[]) (null) )))) {
					#line 254 "src/evtedor/battle/State.hx"
					string perkId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.callField(keys, "next", 1224901875, ((object[]) (null) )));
					#line 255 "src/evtedor/battle/State.hx"
					object perkLevel = attackerPerks.get(perkId);
					#line 256 "src/evtedor/battle/State.hx"
					{
						#line 256 "src/evtedor/battle/State.hx"
						int index = 0;
						#line 256 "src/evtedor/battle/State.hx"
						global::evtedor.battle.skills.SkillEffectDef[] effects = ((global::evtedor.battle.skills.SkillDef) (((global::haxe.ds.StringMap) ((object) (defs.skills) )).get(perkId)) ).effects;
						#line 256 "src/evtedor/battle/State.hx"
						while (( index < effects.Length )) {
							#line 260 "src/evtedor/battle/State.hx"
							global::evtedor.battle.skills.SkillEffectDef effect = effects[index];
							#line 261 "src/evtedor/battle/State.hx"
							index = ( index + 1 );
							#line 262 "src/evtedor/battle/State.hx"
							// One perk level powers all of the perk's effects alike, unlike hero
							// skills, which carry a power per effect.
							int power = global::haxe.lang.Runtime.toInt(perkLevel);
							#line 264 "src/evtedor/battle/State.hx"
							// The index -1 passes no particular squad, since a perk belongs to the
							// whole attack rather than to one squad.
							effect.applyAttacker(-1, power, stats);
						}
					}
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Applies defender perks as global defender effects, each effect at the perk's level.
		/// </summary>
		public void applyDefenterPerks(global::haxe.ds.StringMap defenderPerks, global::evtedor.battle.Defs defs) {
			unchecked {
				#line 270 "src/evtedor/battle/State.hx"
				object keys = new global::haxe.ds._StringMap.StringMapKeyIterator(defenderPerks);
				#line 270 "src/evtedor/battle/State.hx"
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(keys, "hasNext", 407283053, ((object[]) (null) )))) {
					#line 271 "src/evtedor/battle/State.hx"
					string perkId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.callField(keys, "next", 1224901875, ((object[]) (null) )));
					#line 272 "src/evtedor/battle/State.hx"
					object perkLevel = defenderPerks.get(perkId);
					#line 273 "src/evtedor/battle/State.hx"
					{
						#line 273 "src/evtedor/battle/State.hx"
						int index = 0;
						#line 273 "src/evtedor/battle/State.hx"
						global::evtedor.battle.skills.SkillEffectDef[] effects = ((global::evtedor.battle.skills.SkillDef) (((global::haxe.ds.StringMap) ((object) (defs.skills) )).get(perkId)) ).effects;
						#line 273 "src/evtedor/battle/State.hx"
						while (( index < effects.Length )) {
							#line 275 "src/evtedor/battle/State.hx"
							global::evtedor.battle.skills.SkillEffectDef effect = effects[index];
							#line 276 "src/evtedor/battle/State.hx"
							index = ( index + 1 );
							#line 277 "src/evtedor/battle/State.hx"
							int power = global::haxe.lang.Runtime.toInt(perkLevel);
							#line 279 "src/evtedor/battle/State.hx"
							effect.applyDefenderGlobal(power);
						}
					}
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Initialises unit and hero stats in each squad from the squad description; both arrays
		/// are indexed in parallel by squad position.
		/// </summary>
		public void initUnitStatesInSquads(global::evtedor.battle.SquadStats[] statSquads, global::haxe.root.Array descSquads) {
			unchecked {
				#line 282 "src/evtedor/battle/State.hx"
				{
					#line 282 "src/evtedor/battle/State.hx"
					int index = 0;
					#line 282 "src/evtedor/battle/State.hx"
					int count = descSquads.length;
					#line 282 "src/evtedor/battle/State.hx"
					while (( index < count )) {
						#line 285 "src/evtedor/battle/State.hx"
						int i = index++;
						#line 286 "src/evtedor/battle/State.hx"
						global::evtedor.battle.SquadState squadDesc = ((global::evtedor.battle.SquadState) (descSquads.__get(i)) );
						#line 287 "src/evtedor/battle/State.hx"
						global::evtedor.battle.SquadStats squadStats = statSquads[i];
						#line 289 "src/evtedor/battle/State.hx"
						if (( squadStats.unit != default(global::evtedor.battle.UnitStats) )) {
							#line 290 "src/evtedor/battle/State.hx"
							// The unit is initialised first because the hero step below receives
							// this squad's unit stats.
							squadStats.unit.initUnit(squadDesc.level);
						}
						#line 291 "src/evtedor/battle/State.hx"
						if (( squadStats.hero != default(global::evtedor.battle.UnitStats) )) {
							#line 292 "src/evtedor/battle/State.hx"
							// squadStats.unit is passed as it stands, so the hero call receives
							// null for a squad with no unit.
							squadStats.hero.initHero(squadDesc.hero, squadStats.unit);
						}
					}
				}
			}
			#line default
		}
		
		
		
		/// <summary>
		/// Creates one Action per entry in stats.abils, applying the level's bonus from the action
		/// def before handing the stats to the action's factory.
		/// </summary>
		public global::haxe.ds.StringMap createActionMap(global::evtedor.battle.AttackerMods stats, global::evtedor.battle.InitState desc, global::evtedor.battle.Defs defs) {
			unchecked {
				#line 297 "src/evtedor/battle/State.hx"
				global::haxe.ds.StringMap  actions = new global::haxe.ds.StringMap();
				#line 298 "src/evtedor/battle/State.hx"
				object keys = new global::haxe.ds._StringMap.StringMapKeyIterator(stats.abils);
				#line 298 "src/evtedor/battle/State.hx"
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(keys, "hasNext", 407283053, ((object[]) (null) )))) {
					#line 300 "src/evtedor/battle/State.hx"
					string actionId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.callField(keys, "next", 1224901875, ((object[]) (null) )));
					#line 302 "src/evtedor/battle/State.hx"
					// The level is read again from desc.actions, not from the AbilStats entry, and
					// a negative value skips the action.
					object level = ((global::haxe.ds.StringMap) ((object) (desc.actions) )).get(actionId);
					#line 303 "src/evtedor/battle/State.hx"
					if (( global::haxe.lang.Runtime.toInt(level) < 0 )) {
						continue;
					}
					#line 305 "src/evtedor/battle/State.hx"
					global::evtedor.battle.AbilStats abilStats = ((global::evtedor.battle.AbilStats) (stats.abils.get(actionId)) );
					#line 307 "src/evtedor/battle/State.hx"
					global::evtedor.battle.ActionDef actionDef = ((global::evtedor.battle.ActionDef) (((global::haxe.ds.StringMap) ((object) (defs.actions) )).get(actionId)) );
					#line 308 "src/evtedor/battle/State.hx"
					// An ability without a matching action def stops construction with an error
					// naming it.
					if (( actionDef == default(global::evtedor.battle.ActionDef) )) {
						#line 308 "src/evtedor/battle/State.hx"
						throw global::haxe.lang.HaxeException.wrap(( "No def for action " + actionId ));
					}
					#line 309 "src/evtedor/battle/State.hx"
					if (( actionDef.levels != null )) {
						#line 309 "src/evtedor/battle/State.hx"
						// When the def has per-level data, the entry for the attacker's level
						// adjusts the ability stats before the Action is created, so the Action
						// sees the boosted values.
						abilStats.applyBonus(((global::evtedor.battle.ActionLevelDef) (((global::haxe.ds.IntMap) ((object) (actionDef.levels) )).get(global::haxe.lang.Runtime.toInt(level))) ));
					}
					#line 312 "src/evtedor/battle/State.hx"
					// The factory is looked up by action id in the static table; the same id is
					// then the key in the returned map.
					global::haxe.lang.Function ctor = ((global::haxe.lang.Function) (global::evtedor.battle.State.actionCtors.get(actionId)) );
					#line 313 "src/evtedor/battle/State.hx"
					if (( ctor == default(global::haxe.lang.Function) )) {
						#line 313 "src/evtedor/battle/State.hx"
						throw global::haxe.lang.HaxeException.wrap(( "Unknown action " + actionId ));
					}
					#line 314 "src/evtedor/battle/State.hx"
					actions.set(actionId, ((global::evtedor.battle.actions.Action) (ctor.__hx_invoke3_o(((double) (0) ), actionId, ((double) (0) ), actionDef, ((double) (0) ), abilStats)) ));
				}
				#line 317 "src/evtedor/battle/State.hx"
				return actions;
			}
			#line default
		}
		
		
		public void createSquads(global::evtedor.battle.SquadStats[] statSquads, global::haxe.root.Array descSquads) {
			unchecked {
				#line 320 "src/evtedor/battle/State.hx"
				// Both structures are replaced, so a call rebuilds squads from scratch.
				this.squadIds = new global::haxe.ds.IntMap();
				#line 321 "src/evtedor/battle/State.hx"
				this.squads = new global::haxe.root.Array();
				#line 322 "src/evtedor/battle/State.hx"
				{
					#line 322 "src/evtedor/battle/State.hx"
					int index = 0;
					#line 322 "src/evtedor/battle/State.hx"
					int count = descSquads.length;
					#line 322 "src/evtedor/battle/State.hx"
					while (( index < count )) {
						#line 324 "src/evtedor/battle/State.hx"
						int i = index++;
						#line 326 "src/evtedor/battle/State.hx"
						// Maps the external squad id to its position; if two squads share an id,
						// the later position wins.
						this.squadIds.set(((global::evtedor.battle.SquadState) (descSquads.__get(i)) ).id, ((object) (i) ));
						#line 328 "src/evtedor/battle/State.hx"
						// Each Squad receives its position, its description and the SquadStats
						// prepared by the earlier steps.
						this.squads.__set(i, new global::evtedor.battle.Squad(i, ((global::evtedor.battle.SquadState) (descSquads.__get(i)) ), statSquads[i]));
					}
				}
			}
			#line default
		}
		
		
		
		/// <summary>
		/// Creates a unit for each described defender hero, adds it to defenders and returns the
		/// units keyed by heroId.
		/// </summary>
		public global::haxe.ds.StringMap createDefenderHeroes(global::evtedor.battle.InitState desc, global::evtedor.battle.Defs defs) {
			unchecked {
				#line 332 "src/evtedor/battle/State.hx"
				global::haxe.ds.StringMap  defenderHeroes = new global::haxe.ds.StringMap();
				#line 333 "src/evtedor/battle/State.hx"
				{
					#line 333 "src/evtedor/battle/State.hx"
					int index = 0;
					#line 333 "src/evtedor/battle/State.hx"
					int count = desc.heroes.length;
					#line 333 "src/evtedor/battle/State.hx"
					while (( index < count )) {
						#line 335 "src/evtedor/battle/State.hx"
						int i = index++;
						#line 337 "src/evtedor/battle/State.hx"
						global::evtedor.battle.HeroState heroDesc = ((global::evtedor.battle.HeroState) (desc.heroes.__get(i)) );
						#line 338 "src/evtedor/battle/State.hx"
						global::evtedor.battle.UnitDef heroDef = ((global::evtedor.battle.UnitDef) (((global::haxe.ds.StringMap) ((object) (defs.heroes) )).get(heroDesc.def)) );
						#line 340 "src/evtedor/battle/State.hx"
						// Positions are scaled by 8 with an offset of 4, so a hero at x = 3 is
						// placed at 28.
						int x = ( ( heroDesc.x * 8 ) + 4 );
						#line 340 "src/evtedor/battle/State.hx"
						int y = ( ( heroDesc.y * 8 ) + 4 );
						#line 342 "src/evtedor/battle/State.hx"
						global::evtedor.battle.UnitStats stats = new global::evtedor.battle.UnitStats(heroDesc.def, heroDef);
						#line 343 "src/evtedor/battle/State.hx"
						stats.initDefenderHero(heroDesc, x, y);
						#line 345 "src/evtedor/battle/State.hx"
						// A savedHealth of -1 is passed through unchanged; any other value is a
						// share out of 10000 of full health, so health 500 with savedHealth 2500
						// starts at 125.
						global::evtedor.battle.entities.Unit unit = ((global::evtedor.battle.entities.Unit) (heroDef.ctor.__hx_invokeDynamic(new object[]{heroDef, x, y, null, this.nextUnitId++, stats, ( ( heroDesc.savedHealth == -1 ) ? (-1) : ((int) (( stats.health * ( heroDesc.savedHealth / 10000.0 ) )) ) )})) );
						#line 352 "src/evtedor/battle/State.hx"
						// A repeated heroId replaces the earlier map entry, while both units stay
						// in defenders.
						defenderHeroes.set(heroDesc.heroId, unit);
						#line 354 "src/evtedor/battle/State.hx"
						this.defenders.add(unit);
					}
				}
				#line 357 "src/evtedor/battle/State.hx"
				return defenderHeroes;
			}
			#line default
		}
		
		
		/// <summary>
		/// Applies each defender hero's skills, both as area effects around the hero and to the
		/// hero itself.
		/// </summary>
		public void applyDefenterHeroSkills(global::evtedor.battle.UnitCollection defenders, global::haxe.root.Array defenterHeroes, global::evtedor.battle.Defs defs) {
			unchecked {
				#line 360 "src/evtedor/battle/State.hx"
				int counter = 0;
				#line 362 "src/evtedor/battle/State.hx"
				 int unitCount = defenders.count;
				#line 362 "src/evtedor/battle/State.hx"
				 global::evtedor.battle.entities.Unit[] units = defenders.units;
				#line 362 "src/evtedor/battle/State.hx"
				{
					#line 362 "src/evtedor/battle/State.hx"
					int index = 0;
					#line 362 "src/evtedor/battle/State.hx"
					while (( index < unitCount )) {
						#line 362 "src/evtedor/battle/State.hx"
						 global::evtedor.battle.entities.Unit u = units[index];
						#line 362 "src/evtedor/battle/State.hx"
						++index;
						#line 363 "src/evtedor/battle/State.hx"
						 // The i-th unit in defenders is paired with the i-th hero description, so
						 // this relies on defenders holding just the heroes in the order
						 // createDefenderHeroes added them.
						 global::evtedor.battle.HeroState heroDesc = ((global::evtedor.battle.HeroState) (defenterHeroes.__get(counter++)) );
						#line 365 "src/evtedor/battle/State.hx"
						if (( heroDesc.skills != null )) {
							#line 366 "src/evtedor/battle/State.hx"
							int skillIndex = 0;
							#line 366 "src/evtedor/battle/State.hx"
							int skillCount = heroDesc.skills.length;
							#line 366 "src/evtedor/battle/State.hx"
							while (( skillIndex < skillCount )) {
								#line 368 "src/evtedor/battle/State.hx"
								global::evtedor.battle.HeroSkillState heroSkill = ((global::evtedor.battle.HeroSkillState) (heroDesc.skills.__get(skillIndex++)) );
								#line 369 "src/evtedor/battle/State.hx"
								global::evtedor.battle.skills.SkillDef skill = ((global::evtedor.battle.skills.SkillDef) (((global::haxe.ds.StringMap) ((object) (defs.skills) )).get(heroSkill.def)) );
								#line 370 "src/evtedor/battle/State.hx"
								int effectIndex = 0;
								#line 370 "src/evtedor/battle/State.hx"
								int effectCount = skill.effects.Length;
								#line 370 "src/evtedor/battle/State.hx"
								while (( effectIndex < effectCount )) {
									#line 372 "src/evtedor/battle/State.hx"
									int eid = effectIndex++;
									#line 373 "src/evtedor/battle/State.hx"
									global::evtedor.battle.skills.SkillEffectDef effect = skill.effects[eid];
									#line 374 "src/evtedor/battle/State.hx"
									// As with attacker heroes, powers runs parallel to the skill's
									// effects.
									int power = global::haxe.lang.Runtime.toInt(heroSkill.powers.__get(eid));
									#line 376 "src/evtedor/battle/State.hx"
									// Each effect is applied twice: once around the hero's
									// position within the description's effectRange, then to the
									// hero unit itself.
									effect.applyDefender(u.posX, u.posY, heroDesc.effectRange, power);
									#line 378 "src/evtedor/battle/State.hx"
									effect.applySelf(u, power);
								}
							}
						}
					}
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// The HQ can be assigned only once per State; a second call throws instead of replacing
		/// it.
		/// </summary>
		public void setHq(global::evtedor.battle.entities.objects.HQ hq) {
			unchecked {
				#line 381 "src/evtedor/battle/State.hx"
				if (( this.hq != default(global::evtedor.battle.entities.objects.HQ) )) {
					#line 381 "src/evtedor/battle/State.hx"
					throw global::haxe.lang.HaxeException.wrap("HQ is already set!");
				}
				#line 384 "src/evtedor/battle/State.hx"
				this.hq = hq;
			}
			#line default
		}
		
		
		/// <summary>
		/// Does nothing when no HQ has been set; otherwise deals the damage fixed at construction.
		/// </summary>
		public void damageHqForDestroyedBuilding() {
			unchecked {
				#line 436 "src/evtedor/battle/State.hx"
				if (( this.hq != default(global::evtedor.battle.entities.objects.HQ) )) {
					#line 437 "src/evtedor/battle/State.hx"
					this.hq.takeDamage(this.perBuildingHqDamage, 0, null);
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// at is an absolute battle time in milliseconds, not a delay, as chainDestroyBuildings and
		/// endBattle show by adding to the current time.
		/// </summary>
		public global::evtedor.battle._Scheduler.TimeoutEvent addTimeout(int at, global::haxe.lang.Function fn) {
			unchecked {
				#line 456 "src/evtedor/battle/State.hx"
				return this.scheduler.addTimeout(at, fn);
			}
			#line default
		}
		
		
		public void clearTimeout(global::evtedor.battle._Scheduler.TimeoutEvent id) {
			unchecked {
				#line 460 "src/evtedor/battle/State.hx"
				this.scheduler.clearTimeout(id);
			}
			#line default
		}
		
		
		/// <summary>
		/// The next draw of the shared random sequence scaled to 0..range-1, or to -range..range-1
		/// when signed.
		/// </summary>
		public int rnd(int range, bool signed) {
			// The product may pass the int range, but the mask keeps the low 27 bits, so the state
			// stays non-negative and the modulus leaves 0..233279; from a state of 0 the next
			// state is 49297.
			this.random = ( ( ( this.random * 9301 ) + 49297 ) & 134217727 ) % 233280;
			// Widening to long keeps state times range from overflowing; with state 49297 and
			// range 10 the result is 492970 / 233280 = 2, and signed it is 985940 / 233280 = 4,
			// which the next line turns into 4 - 10 = -6.
			int r = ((int) (( ( ((long) (this.random) ) * ( ( signed ) ? ( 2 * range ) : (range) ) ) / 233280 )) );
			return ( ( signed ) ? ( r - range ) : (r) );
		}
		
		
		/// <summary>
		/// Each call returns the current counter and advances it by one, so ids never repeat within
		/// a battle.
		/// </summary>
		public int createEntityId() {
			unchecked {
				#line 464 "src/evtedor/battle/State.hx"
				int id = this.nextUnitId++;
				#line 464 "src/evtedor/battle/State.hx"
				return id;
			}
			#line default
		}
		
		
		public void addAttacker(global::evtedor.battle.entities.Unit unit) {
			unchecked {
				#line 468 "src/evtedor/battle/State.hx"
				this.attackers.add(unit);
			}
			#line default
		}
		
		
		public void addDefender(global::evtedor.battle.entities.Unit unit) {
			unchecked {
				#line 471 "src/evtedor/battle/State.hx"
				this.defenders.add(unit);
			}
			#line default
		}
		
		
		/// <summary>
		/// Releases the singleton so init can run again; calling it with no current battle throws.
		/// </summary>
		public virtual void done() {
			unchecked {
				#line 485 "src/evtedor/battle/State.hx"
				if (( global::evtedor.battle.State.instance == default(global::evtedor.battle.State) )) {
					#line 485 "src/evtedor/battle/State.hx"
					throw global::haxe.lang.HaxeException.wrap("not initialized!");
				}
				#line 486 "src/evtedor/battle/State.hx"
				global::evtedor.battle.State.instance = default(global::evtedor.battle.State);
			}
			#line default
		}
		
		
		/// <summary>
		/// The mode is told the target time before any tick runs.
		/// </summary>
		public virtual void update(int till) {
			unchecked {
				#line 497 "src/evtedor/battle/State.hx"
				this.mode.updating(till);
				#line 498 "src/evtedor/battle/State.hx"
				this.advance(till);
			}
			#line default
		}
		
		
		public virtual void advance(int till) {
			unchecked {
				#line 500 "src/evtedor/battle/State.hx"
				// Time moves only in whole 100 ms steps; with time 0 and till 350 the ticks land
				// at 100, 200 and 300, and the remaining 50 ms wait for the next call.
				while (( (till - this.time) >= 100 )) {
					unchecked {
						#line 501 "src/evtedor/battle/State.hx"
						// Checked at the start of each tick, so once a result has been set, later
						// ticks in the same call do not run.
						if (( this.result != default(global::evtedor.battle.ProcessResult) )) {
							#line 502 "src/evtedor/battle/State.hx"
							break;
						}
						#line 504 "src/evtedor/battle/State.hx"
						// Time is raised before the updates, so everything in this tick sees the
						// new time.
						this.time += 100;
						#line 505 "src/evtedor/battle/State.hx"
						this.attackers.update(this.time);
						#line 506 "src/evtedor/battle/State.hx"
						this.defenders.update(this.time);
						#line 507 "src/evtedor/battle/State.hx"
						this.objects.update();
						#line 508 "src/evtedor/battle/State.hx"
						this.mode.update(this.time);
						#line 509 "src/evtedor/battle/State.hx"
						// The scheduler runs last in the tick, so timeouts due at this time fire
						// after units, objects and the mode have been updated.
						this.scheduler.update(this.time);
					}
				}
			}
			#line default
		}
		
		
		public bool isBattleFinished() {
			unchecked {
				#line 512 "src/evtedor/battle/State.hx"
				return ( this.result != default(global::evtedor.battle.ProcessResult) );
			}
			#line default
		}
		
		
		public virtual void execute(string name, double posX, double posY, object arg) {
			unchecked {
				#line 515 "src/evtedor/battle/State.hx"
				// World coordinates are scaled by 8 and rounded to the nearest point for
				// non-negative values: 2.3 becomes 18.9 and then 18.
				int x = ((int) (( ( posX * 8 ) + 0.5 )) );
				#line 516 "src/evtedor/battle/State.hx"
				int y = ((int) (( ( posY * 8 ) + 0.5 )) );
				#line 518 "src/evtedor/battle/State.hx"
				// Every action except deploy and retreat must target a point inside the map
				// contour; those two are never checked here.
				if (( ( ( ( name != "deploy" ) && ( name != "retreat" ) ) ) && ( ! ( global::evtedor.battle.MathUtils.ptInPoly(x, y, ((global::evtedor.battle.MapDef) (((global::haxe.ds.StringMap) ((object) (this.defs.maps) )).get(this.mapId)) ).contour.verts) ) ) )) {
					#line 519 "src/evtedor/battle/State.hx"
					throw global::haxe.lang.HaxeException.wrap(( ( ( ( "invalid location " + global::haxe.lang.Runtime.toString(posX) ) + " x " ) + global::haxe.lang.Runtime.toString(posY) ) ));
				}
				#line 521 "src/evtedor/battle/State.hx"
				// The mode is told about the action before the action is looked up, so it is told
				// even when the name turns out to be invalid.
				this.mode.executingAction(this.time);
				#line 522 "src/evtedor/battle/State.hx"
				global::evtedor.battle.actions.Action action = ((global::evtedor.battle.actions.Action) (this.actions.get(name)) );
				#line 523 "src/evtedor/battle/State.hx"
				if (( action == default(global::evtedor.battle.actions.Action) )) {
					#line 523 "src/evtedor/battle/State.hx"
					throw global::haxe.lang.HaxeException.wrap(( "invalid action " + name ));
				}
				#line 524 "src/evtedor/battle/State.hx"
				// A missing argument is passed on as -1.
				action.execute(x, y, ( (( arg == null )) ? (-1) : (global::haxe.lang.Runtime.toInt(arg)) ));
			}
			#line default
		}
		
		
		/// <summary>
		/// Same lookup as execute, with the same error for an unknown name.
		/// </summary>
		public global::evtedor.battle.actions.Action getAction(string name) {
			unchecked {
				#line 527 "src/evtedor/battle/State.hx"
				global::evtedor.battle.actions.Action action = ((global::evtedor.battle.actions.Action) (this.actions.get(name)) );
				#line 528 "src/evtedor/battle/State.hx"
				if (( action == default(global::evtedor.battle.actions.Action) )) {
					#line 528 "src/evtedor/battle/State.hx"
					throw global::haxe.lang.HaxeException.wrap(( "invalid action " + name ));
				}
				#line 530 "src/evtedor/battle/State.hx"
				return action;
			}
			#line default
		}
		
		
		public virtual void changeEnergy(int nrg) {
			unchecked {
				#line 533 "src/evtedor/battle/State.hx"
				// nrg is in the scaled units, so adding 100 raises getEnergy by 1; the value is
				// not clamped in either direction.
				this.energy += nrg;
			}
			#line default
		}
		
		
		public virtual int getEnergy() {
			unchecked {
				#line 540 "src/evtedor/battle/State.hx"
				// Integer division drops the fraction, so 1299 reads as 12.
				return this.energy / 100;
			}
			#line default
		}
		
		
		public virtual bool isEnoughEnergy(int nrg) {
			unchecked {
				#line 543 "src/evtedor/battle/State.hx"
				// Compares in the scaled units, unlike getEnergy and getActionCost, which divide
				// by 100.
				return ( this.energy >= nrg );
			}
			#line default
		}
		
		
		public virtual int getActionCost(string name, int arg) {
			unchecked {
				#line 546 "src/evtedor/battle/State.hx"
				global::evtedor.battle.actions.Action action = ((global::evtedor.battle.actions.Action) (this.actions.get(name)) );
				#line 547 "src/evtedor/battle/State.hx"
				if (( action == default(global::evtedor.battle.actions.Action) )) {
					#line 547 "src/evtedor/battle/State.hx"
					throw global::haxe.lang.HaxeException.wrap(( "invalid action " + name ));
				}
				#line 548 "src/evtedor/battle/State.hx"
				// The action's cost is divided by 100 to match getEnergy, so a cost of 350 reports
				// as 3.
				return action.getCost(arg) / 100;
			}
			#line default
		}
		
		
		public virtual int getActionCooldown(string name, int arg) {
			unchecked {
				#line 551 "src/evtedor/battle/State.hx"
				global::evtedor.battle.actions.Action action = ((global::evtedor.battle.actions.Action) (this.actions.get(name)) );
				#line 552 "src/evtedor/battle/State.hx"
				if (( action == default(global::evtedor.battle.actions.Action) )) {
					#line 552 "src/evtedor/battle/State.hx"
					throw global::haxe.lang.HaxeException.wrap(( "invalid action " + name ));
				}
				#line 553 "src/evtedor/battle/State.hx"
				return action.getCooldown(arg);
			}
			#line default
		}
		
		
		public virtual bool isValidActionPos(double posX, double posY) {
			unchecked {
				#line 556 "src/evtedor/battle/State.hx"
				// Applies the same scaling and rounding as execute before testing the point
				// against the map contour.
				return global::evtedor.battle.MathUtils.ptInPoly(((int) (( ( posX * 8 ) + 0.5 )) ), ((int) (( ( posY * 8 ) + 0.5 )) ), ((global::evtedor.battle.MapDef) (((global::haxe.ds.StringMap) ((object) (this.defs.maps) )).get(this.mapId)) ).contour.verts);
			}
			#line default
		}
		
		
		protected bool _isValidActionPos(int x, int y) {
			unchecked {
				#line 559 "src/evtedor/battle/State.hx"
				// Takes coordinates already in map units, so no scaling happens here.
				return global::evtedor.battle.MathUtils.ptInPoly(x, y, ((global::evtedor.battle.MapDef) (((global::haxe.ds.StringMap) ((object) (this.defs.maps) )).get(this.mapId)) ).contour.verts);
			}
			#line default
		}
		
		
		/// <summary>
		/// Returns the index of the first deploy area holding the point, or -1 when none does; when
		/// areas overlap, the lower index wins.
		/// </summary>
		public virtual int getDeployCountour(double posX, double posY) {
			unchecked {
				#line 562 "src/evtedor/battle/State.hx"
				int x = ((int) (( ( posX * 8 ) + 0.5 )) );
				#line 563 "src/evtedor/battle/State.hx"
				int y = ((int) (( ( posY * 8 ) + 0.5 )) );
				#line 564 "src/evtedor/battle/State.hx"
				global::evtedor.battle.MapDef map = ((global::evtedor.battle.MapDef) (((global::haxe.ds.StringMap) ((object) (this.defs.maps) )).get(this.mapId)) );
				#line 565 "src/evtedor/battle/State.hx"
				int deployId = -1;
				#line 566 "src/evtedor/battle/State.hx"
				{
					#line 566 "src/evtedor/battle/State.hx"
					int index = 0;
					#line 566 "src/evtedor/battle/State.hx"
					int count = map.deploy.Length;
					#line 566 "src/evtedor/battle/State.hx"
					while (( index < count )) {
						#line 566 "src/evtedor/battle/State.hx"
						int i = index++;
						#line 567 "src/evtedor/battle/State.hx"
						if (( global::evtedor.battle.MathUtils.ptInPoly(x, y, map.deploy[i].verts) )) {
							#line 568 "src/evtedor/battle/State.hx"
							deployId = i;
							#line 569 "src/evtedor/battle/State.hx"
							break;
						}
					}
				}
				#line 573 "src/evtedor/battle/State.hx"
				return deployId;
			}
			#line default
		}
		
		
		public void cancelEndBattle() {
			unchecked {
				#line 576 "src/evtedor/battle/State.hx"
				// Clears a pending end of battle without touching result, so a battle whose result
				// is already set stays finished.
				if (( this.endTimeout != null )) {
					#line 577 "src/evtedor/battle/State.hx"
					this.scheduler.clearTimeout(this.endTimeout);
				}
				#line 579 "src/evtedor/battle/State.hx"
				this.endTimeout = null;
			}
			#line default
		}
		
		
		public void hqDestroyed() {
			unchecked {
				#line 582 "src/evtedor/battle/State.hx"
				// The mode alone decides what follows from the HQ's destruction.
				this.mode.hqDestroyed();
			}
			#line default
		}
		
		
		public virtual void winBattle() {
			unchecked {
				#line 589 "src/evtedor/battle/State.hx"
				// Once a result exists a win changes nothing.
				if (( this.result != default(global::evtedor.battle.ProcessResult) )) {
					#line 590 "src/evtedor/battle/State.hx"
					return;
				}
				#line 591 "src/evtedor/battle/State.hx"
				// Any pending ending, such as a scheduled loss, is dropped so that endBattle below
				// finds no endTimeout and schedules the victory.
				if (( this.endTimeout != null )) {
					#line 592 "src/evtedor/battle/State.hx"
					this.scheduler.clearTimeout(this.endTimeout);
				}
				#line 594 "src/evtedor/battle/State.hx"
				this.endTimeout = null;
				#line 595 "src/evtedor/battle/State.hx"
				// Squads stop deploying and all units and objects are deactivated before the
				// ending is scheduled; loseBattle does not do this.
				this.deactivateEntities();
				#line 596 "src/evtedor/battle/State.hx"
				this.endBattle(true);
			}
			#line default
		}
		
		
		public void loseBattle() {
			unchecked {
				#line 612 "src/evtedor/battle/State.hx"
				// Unlike winBattle, this neither deactivates entities nor clears a pending ending,
				// so endBattle's own rules decide whether the loss is scheduled.
				this.endBattle(false);
			}
			#line default
		}
		
		
		public virtual void deactivateEntities() {
			unchecked {
				#line 618 "src/evtedor/battle/State.hx"
				{
					#line 619 "src/evtedor/battle/State.hx"
					int index = 0;
					#line 619 "src/evtedor/battle/State.hx"
					int count = this.squads.length;
					#line 619 "src/evtedor/battle/State.hx"
					while (( index < count )) {
						#line 619 "src/evtedor/battle/State.hx"
						int i = index++;
						#line 620 "src/evtedor/battle/State.hx"
						((global::evtedor.battle.Squad) (this.squads.__get(i)) ).cancelDeploy();
					}
				}
				#line 622 "src/evtedor/battle/State.hx"
				this.attackers.deactivate();
				#line 623 "src/evtedor/battle/State.hx"
				this.defenders.deactivate();
				#line 624 "src/evtedor/battle/State.hx"
				this.objects.deactivate();
			}
			#line default
		}
		
		
		/// <summary>
		/// Gathers the buildings still standing, sorts them, and schedules the first destruction
		/// step 100 ms from now; the return value is the length of the whole chain in milliseconds.
		/// </summary>
		public virtual int chainDestroyBuildings() {
			unchecked {
				#line 627 "src/evtedor/battle/State.hx"
				global::evtedor.battle.State self = this;
				#line 628 "src/evtedor/battle/State.hx"
				global::haxe.root.Array buildings = new global::haxe.root.Array();
				 global::evtedor.battle.ObjectCollection collection = this.objects;
				#line 630 "src/evtedor/battle/State.hx"
				 int objectCount = collection.objects.Length;
				#line 630 "src/evtedor/battle/State.hx"
				 global::evtedor.battle.entities.MapObject[] mapObjects = collection.objects;
				#line 630 "src/evtedor/battle/State.hx"
				{
					#line 630 "src/evtedor/battle/State.hx"
					int index = 0;
					#line 630 "src/evtedor/battle/State.hx"
					while (( index < objectCount )) {
						#line 630 "src/evtedor/battle/State.hx"
						 global::evtedor.battle.entities.MapObject obj = mapObjects[index];
						#line 630 "src/evtedor/battle/State.hx"
						++index;
						#line 631 "src/evtedor/battle/State.hx"
						global::evtedor.battle.entities.Building building = ( (obj as global::evtedor.battle.entities.Building) );
						#line 632 "src/evtedor/battle/State.hx"
						// Non-buildings and buildings at zero or less health are left out of the
						// chain.
						if (( ( building == default(global::evtedor.battle.entities.Building) ) || ( building.health <= 0 ) )) {
							continue;
						}
						#line 634 "src/evtedor/battle/State.hx"
						buildings.push(building);
					}
				}
				#line 637 "src/evtedor/battle/State.hx"
				// The sort order comes from the comparator closure, which receives this State.
				global::haxe.ds.ArraySort.sort(buildings, new State_chainDestroyBuildings_621__Fun(self));
				#line 640 "src/evtedor/battle/State.hx"
				// The time is kept in a one-element array so the closure below and this method
				// share and update the same value.
				int[] time = new int[]{this.time};
				#line 642 "src/evtedor/battle/State.hx"
				// The slot is created before the closure, so the closure is built with a reference
				// to the slot that then holds it.
				global::haxe.lang.Function[] doDestroy = new global::haxe.lang.Function[]{default(global::haxe.lang.Function)};
				#line 643 "src/evtedor/battle/State.hx"
				doDestroy[0] = new State_chainDestroyBuildings_626__Fun(doDestroy, time, buildings, self);
				#line 673 "src/evtedor/battle/State.hx"
				// With no standing buildings nothing is scheduled and the method returns 0.
				if (( buildings.length > 0 )) {
					#line 674 "src/evtedor/battle/State.hx"
					int at = time[0] += 100;
					#line 675 "src/evtedor/battle/State.hx"
					this.scheduler.addTimeout(at, doDestroy[0]);
				}
				#line 678 "src/evtedor/battle/State.hx"
				// Five buildings give 5 * 100 = 500.
				return ( buildings.length * global::evtedor.battle.State.CHAIN_DESTROY_BUILDING_DELAY );
			}
			#line default
		}
		
		
		/// <summary>
		/// Sums missing health over all damaged buildings: one at 600 of 1000 and one at 900 of
		/// 1000 give 500.
		/// </summary>
		public virtual double getDamageDone() {
			unchecked {
				#line 681 "src/evtedor/battle/State.hx"
				double damageDone = 0.0;
				 global::evtedor.battle.ObjectCollection collection = this.objects;
				#line 682 "src/evtedor/battle/State.hx"
				 int objectCount = collection.objects.Length;
				#line 682 "src/evtedor/battle/State.hx"
				 global::evtedor.battle.entities.MapObject[] mapObjects = collection.objects;
				#line 682 "src/evtedor/battle/State.hx"
				{
					#line 682 "src/evtedor/battle/State.hx"
					int index = 0;
					#line 682 "src/evtedor/battle/State.hx"
					while (( index < objectCount )) {
						#line 682 "src/evtedor/battle/State.hx"
						 global::evtedor.battle.entities.MapObject obj = mapObjects[index];
						#line 682 "src/evtedor/battle/State.hx"
						++index;
						#line 684 "src/evtedor/battle/State.hx"
						global::evtedor.battle.entities.Building building = ( (obj as global::evtedor.battle.entities.Building) );
						#line 685 "src/evtedor/battle/State.hx"
						// Only health below the stats' maximum counts, so a building above its
						// maximum adds nothing instead of a negative amount.
						if (( ( building != default(global::evtedor.battle.entities.Building) ) && ( building.health < building.stats.health ) )) {
							#line 686 "src/evtedor/battle/State.hx"
							damageDone += ( building.stats.health - building.health );
						}
					}
				}
				#line 689 "src/evtedor/battle/State.hx"
				return damageDone;
			}
			#line default
		}
		
		
		public virtual void endBattle(bool victory) {
			unchecked {
				#line 674 "src/evtedor/battle/State.hx"
				global::evtedor.battle.State self = this;
				#line 675 "src/evtedor/battle/State.hx"
				// The mode is told and asked for its extra wait before any check below, so it
				// hears about every call, including ones that then return early.
				int wait = this.mode.battleEnding(victory);
				#line 677 "src/evtedor/battle/State.hx"
				// With an ending already pending, a victory replaces a pending loss, while any
				// other case keeps the pending ending and returns.
				if (( this.endTimeout != null )) {
					#line 678 "src/evtedor/battle/State.hx"
					if (( victory && ! (this.endResult) )) {
						#line 679 "src/evtedor/battle/State.hx"
						this.scheduler.clearTimeout(this.endTimeout);
					}
					else {
						#line 680 "src/evtedor/battle/State.hx"
						return;
					}
				}
				#line 681 "src/evtedor/battle/State.hx"
				// Reaching this with a result already stored is an error, since that battle has
				// already ended.
				if (( this.result != default(global::evtedor.battle.ProcessResult) )) {
					#line 681 "src/evtedor/battle/State.hx"
					throw global::haxe.lang.HaxeException.wrap("already have process result!");
				}
				#line 683 "src/evtedor/battle/State.hx"
				// Damage is measured against the baseline from construction and floored at 0.
				double damageDone = ( this.getDamageDone() - this.initialDamageDone );
				#line 684 "src/evtedor/battle/State.hx"
				if (( damageDone < 0 )) {
					#line 684 "src/evtedor/battle/State.hx"
					damageDone = 0.0;
				}
				#line 685 "src/evtedor/battle/State.hx"
				this.endResult = victory;
				#line 687 "src/evtedor/battle/State.hx"
				// The result callback runs 500 ms after the mode's wait; at time 30000 with a wait
				// of 1000 it is due at 31500.
				this.endTimeout = this.scheduler.addTimeout(( ( ( this.time + wait ) + 500 ) ), new State_endBattle_668__Fun(victory, damageDone, self));
			}
			#line default
		}
		
		
		/// <summary>
		/// True from the moment an ending is scheduled, or once a result exists when nothing is
		/// pending.
		/// </summary>
		public virtual bool atEndBattle() {
			unchecked {
				#line 825 "src/evtedor/battle/State.hx"
				if (( this.endTimeout == null )) {
					#line 825 "src/evtedor/battle/State.hx"
					return ( this.result != default(global::evtedor.battle.ProcessResult) );
				}
				#line 825 "src/evtedor/battle/State.hx"
				return true;
			}
			#line default
		}
		
		
		public void removeSquad() {
			unchecked {
				#line 830 "src/evtedor/battle/State.hx"
				// Only the mode is told; the squad is not removed from squads here.
				this.mode.squadKilled();
			}
			#line default
		}
		
		/// <summary>
		/// Writes numeric fields by name for the runtime; the double is truncated for int fields,
		/// and unknown names go to the base class.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double value, bool handleProperties) {
			unchecked {
				// Each case label is the hash the runtime passes for one field name; a case must
				// match the field named in its body.
				switch (hash) {
					case 415655122:
					{
						#line 17 "src/evtedor/battle/State.hx"
						this.nextUnitId = ((int) (value) );
						#line 17 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 700082307:
					{
						#line 23 "src/evtedor/battle/State.hx"
						this.paratroopsHealthBonusPercent = ((int) (value) );
						#line 23 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 530674027:
					{
						#line 23 "src/evtedor/battle/State.hx"
						this.freezeArmorReduction = ((int) (value) );
						#line 23 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 853826453:
					{
						#line 23 "src/evtedor/battle/State.hx"
						this.medkitArmor = ((int) (value) );
						#line 23 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 581005877:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.initialDamageDone = value;
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1278507497:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.perBuildingHqDamage = ((int) (value) );
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 2067310792:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.energy = ((int) (value) );
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 932127235:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.random = ((int) (value) );
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1871951968:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.nextFxId = ((int) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 2003146680:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.energyGainBonus = ((int) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1291635725:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.time = ((int) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					default:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return base.__hx_setField_f(field, hash, value, handleProperties);
					}
					
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Writes any field by name, converting through the runtime for value types and casting for
		/// references; unknown names go to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 415655122:
					{
						#line 17 "src/evtedor/battle/State.hx"
						this.nextUnitId = global::haxe.lang.Runtime.toInt(value);
						#line 17 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 28418265:
					{
						#line 24 "src/evtedor/battle/State.hx"
						this.paratroopsDamageAttackSlow = ((global::haxe.root.Array) (value) );
						#line 24 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 700082307:
					{
						#line 23 "src/evtedor/battle/State.hx"
						this.paratroopsHealthBonusPercent = global::haxe.lang.Runtime.toInt(value);
						#line 23 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 530674027:
					{
						#line 23 "src/evtedor/battle/State.hx"
						this.freezeArmorReduction = global::haxe.lang.Runtime.toInt(value);
						#line 23 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 853826453:
					{
						#line 23 "src/evtedor/battle/State.hx"
						this.medkitArmor = global::haxe.lang.Runtime.toInt(value);
						#line 23 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1466510013:
					{
						#line 23 "src/evtedor/battle/State.hx"
						this.artilleryBoost = ((global::haxe.root.Array) (value) );
						#line 23 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 158483003:
					{
						#line 20 "src/evtedor/battle/State.hx"
						this.scheduler = ((global::evtedor.battle.Scheduler) (value) );
						#line 20 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 303586475:
					{
						#line 20 "src/evtedor/battle/State.hx"
						this.killSquadsOnLose = global::haxe.lang.Runtime.toBool(value);
						#line 20 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 581005877:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.initialDamageDone = global::haxe.lang.Runtime.toDouble(value);
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 142895325:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.result = ((global::evtedor.battle.ProcessResult) (value) );
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1214691096:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.endResult = global::haxe.lang.Runtime.toBool(value);
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 2132361222:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.endTimeout = ((global::evtedor.battle._Scheduler.TimeoutEvent) (value) );
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 2092755271:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.retreat = global::haxe.lang.Runtime.toBool(value);
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1278507497:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.perBuildingHqDamage = global::haxe.lang.Runtime.toInt(value);
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 23305:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.hq = ((global::evtedor.battle.entities.objects.HQ) (value) );
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 2067310792:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.energy = global::haxe.lang.Runtime.toInt(value);
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1731068925:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.actions = ((global::haxe.ds.StringMap) (value) );
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1214305123:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.mode = ((global::evtedor.battle.modes.Mode) (value) );
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 932127235:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.random = global::haxe.lang.Runtime.toInt(value);
						#line 14 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1871951968:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.nextFxId = global::haxe.lang.Runtime.toInt(value);
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 2003146680:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.energyGainBonus = global::haxe.lang.Runtime.toInt(value);
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1934096491:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.defenderHeroes = ((global::haxe.ds.StringMap) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 54983152:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.defenders = ((global::evtedor.battle.UnitCollection) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1079941278:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.attackers = ((global::evtedor.battle.UnitCollection) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 38758612:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.objects = ((global::evtedor.battle.ObjectCollection) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 789530317:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.occupancy = ((global::evtedor.battle.OccupancyMap) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1888697758:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.squadIds = ((global::haxe.ds.IntMap) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1492251769:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.squads = ((global::haxe.root.Array) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1291635725:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.time = global::haxe.lang.Runtime.toInt(value);
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 52439447:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.mapId = global::haxe.lang.Runtime.toString(value);
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1114002190:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.defs = ((global::evtedor.battle.Defs) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					case 1445635792:
					{
						#line 11 "src/evtedor/battle/State.hx"
						this.eventHandler = ((global::evtedor.battle.IEventHandler) (value) );
						#line 11 "src/evtedor/battle/State.hx"
						return value;
					}
					
					
					default:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Reads by name: method names return a Closure bound to this object, field names return
		/// the value, and anything else goes to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 5426134:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "removeSquad", hash);
					}
					
					
					case 764864512:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "atEndBattle", hash);
					}
					
					
					case 364843891:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "endBattle", hash);
					}
					
					
					case 111176903:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "getDamageDone", hash);
					}
					
					
					case 1859832390:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "chainDestroyBuildings", hash);
					}
					
					
					case 739115669:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "deactivateEntities", hash);
					}
					
					
					case 975794413:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "loseBattle", hash);
					}
					
					
					case 1821564532:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "winBattle", hash);
					}
					
					
					case 1362400144:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "hqDestroyed", hash);
					}
					
					
					case 1970636441:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "cancelEndBattle", hash);
					}
					
					
					case 602691482:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "getDeployCountour", hash);
					}
					
					
					case 1961795275:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "_isValidActionPos", hash);
					}
					
					
					case 1551085676:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "isValidActionPos", hash);
					}
					
					
					case 752982199:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "getActionCooldown", hash);
					}
					
					
					case 696096089:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "getActionCost", hash);
					}
					
					
					case 657093026:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "isEnoughEnergy", hash);
					}
					
					
					case 2005873150:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "getEnergy", hash);
					}
					
					
					case 1650877016:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "changeEnergy", hash);
					}
					
					
					case 312263916:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "getAction", hash);
					}
					
					
					case 1275922997:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "execute", hash);
					}
					
					
					case 894976596:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "isBattleFinished", hash);
					}
					
					
					case 1863059586:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "advance", hash);
					}
					
					
					case 117802505:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "update", hash);
					}
					
					
					case 1114501250:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "done", hash);
					}
					
					
					case 81457683:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "getResult", hash);
					}
					
					
					case 703183972:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "addDefender", hash);
					}
					
					
					case 842599798:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "addAttacker", hash);
					}
					
					
					case 1692147962:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "createEntityId", hash);
					}
					
					
					case 415655122:
					{
						#line 17 "src/evtedor/battle/State.hx"
						return this.nextUnitId;
					}
					
					
					case 880135316:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "clearTimeout", hash);
					}
					
					
					case 1082214016:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "addTimeout", hash);
					}
					
					
					case 1099663260:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "damageHqForDestroyedBuilding", hash);
					}
					
					
					case 2049935179:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "setHq", hash);
					}
					
					
					case 1816532349:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "applyDefenterHeroSkills", hash);
					}
					
					
					case 1598338183:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "createDefenderHeroes", hash);
					}
					
					
					case 2068264085:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "createSquads", hash);
					}
					
					
					case 848098794:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "createActionMap", hash);
					}
					
					
					case 476087924:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "initUnitStatesInSquads", hash);
					}
					
					
					case 1371303748:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "applyDefenterPerks", hash);
					}
					
					
					case 920815523:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "putAttackerPerksToStats", hash);
					}
					
					
					case 687082602:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "applyHeroSkills", hash);
					}
					
					
					case 889186410:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "fillRootAbils", hash);
					}
					
					
					case 965462638:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "createEmptyStats", hash);
					}
					
					
					case 219665966:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "getSquadIndex", hash);
					}
					
					
					case 557566142:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "addArtilleryBoost", hash);
					}
					
					
					case 1371126874:
					{
						#line 23 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "addParatroopsDamageAttackSlow", hash);
					}
					
					
					case 1943434541:
					{
						#line 17 "src/evtedor/battle/State.hx"
						return new global::haxe.lang.Closure(this, "getStackableEffectFactory", hash);
					}
					
					
					case 28418265:
					{
						#line 24 "src/evtedor/battle/State.hx"
						return this.paratroopsDamageAttackSlow;
					}
					
					
					case 700082307:
					{
						#line 23 "src/evtedor/battle/State.hx"
						return this.paratroopsHealthBonusPercent;
					}
					
					
					case 530674027:
					{
						#line 23 "src/evtedor/battle/State.hx"
						return this.freezeArmorReduction;
					}
					
					
					case 853826453:
					{
						#line 23 "src/evtedor/battle/State.hx"
						return this.medkitArmor;
					}
					
					
					case 1466510013:
					{
						#line 12 "src/evtedor/battle/State.hx"
						return this.artilleryBoost;
					}
					
					
					case 158483003:
					{
						#line 20 "src/evtedor/battle/State.hx"
						return this.scheduler;
					}
					
					
					case 303586475:
					{
						#line 20 "src/evtedor/battle/State.hx"
						return this.killSquadsOnLose;
					}
					
					
					case 581005877:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.initialDamageDone;
					}
					
					
					case 142895325:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.result;
					}
					
					
					case 1214691096:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.endResult;
					}
					
					
					case 2132361222:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.endTimeout;
					}
					
					
					case 2092755271:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.retreat;
					}
					
					
					case 1278507497:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.perBuildingHqDamage;
					}
					
					
					case 23305:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.hq;
					}
					
					
					case 2067310792:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.energy;
					}
					
					
					case 1731068925:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.actions;
					}
					
					
					case 1214305123:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.mode;
					}
					
					
					case 932127235:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.random;
					}
					
					
					case 1871951968:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.nextFxId;
					}
					
					
					case 2003146680:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.energyGainBonus;
					}
					
					
					case 1934096491:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.defenderHeroes;
					}
					
					
					case 54983152:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.defenders;
					}
					
					
					case 1079941278:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.attackers;
					}
					
					
					case 38758612:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.objects;
					}
					
					
					case 789530317:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.occupancy;
					}
					
					
					case 1888697758:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.squadIds;
					}
					
					
					case 1492251769:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.squads;
					}
					
					
					case 1291635725:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.time;
					}
					
					
					case 52439447:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.mapId;
					}
					
					
					case 1114002190:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.defs;
					}
					
					
					case 1445635792:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return this.eventHandler;
					}
					
					
					default:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Numeric read of the int and double fields, widened to double; other names go to the base
		/// class.
		/// </summary>
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 415655122:
					{
						#line 17 "src/evtedor/battle/State.hx"
						return ((double) (this.nextUnitId) );
					}
					
					
					case 700082307:
					{
						#line 23 "src/evtedor/battle/State.hx"
						return ((double) (this.paratroopsHealthBonusPercent) );
					}
					
					
					case 530674027:
					{
						#line 23 "src/evtedor/battle/State.hx"
						return ((double) (this.freezeArmorReduction) );
					}
					
					
					case 853826453:
					{
						#line 23 "src/evtedor/battle/State.hx"
						return ((double) (this.medkitArmor) );
					}
					
					
					case 581005877:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.initialDamageDone;
					}
					
					
					case 1278507497:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return ((double) (this.perBuildingHqDamage) );
					}
					
					
					case 2067310792:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return ((double) (this.energy) );
					}
					
					
					case 932127235:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return ((double) (this.random) );
					}
					
					
					case 1871951968:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return ((double) (this.nextFxId) );
					}
					
					
					case 2003146680:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return ((double) (this.energyGainBonus) );
					}
					
					
					case 1291635725:
					{
						#line 11 "src/evtedor/battle/State.hx"
						return ((double) (this.time) );
					}
					
					
					default:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Calls a method by name with arguments from dynargs, converted through the runtime;
		/// methods without a return value leave the switch and yield null below.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 5426134:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.removeSquad();
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 764864512:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.atEndBattle();
					}
					
					
					case 364843891:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.endBattle(global::haxe.lang.Runtime.toBool(dynargs[0]));
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 111176903:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.getDamageDone();
					}
					
					
					case 1859832390:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.chainDestroyBuildings();
					}
					
					
					case 739115669:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.deactivateEntities();
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 975794413:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.loseBattle();
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1821564532:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.winBattle();
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1362400144:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.hqDestroyed();
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1970636441:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.cancelEndBattle();
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 602691482:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.getDeployCountour(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					}
					
					
					case 1961795275:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this._isValidActionPos(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					}
					
					
					case 1551085676:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.isValidActionPos(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					}
					
					
					case 752982199:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.getActionCooldown(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					}
					
					
					case 696096089:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.getActionCost(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					}
					
					
					case 657093026:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.isEnoughEnergy(global::haxe.lang.Runtime.toInt(dynargs[0]));
					}
					
					
					case 2005873150:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.getEnergy();
					}
					
					
					case 1650877016:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.changeEnergy(global::haxe.lang.Runtime.toInt(dynargs[0]));
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 312263916:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.getAction(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1275922997:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.execute(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]), dynargs[3]);
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 894976596:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.isBattleFinished();
					}
					
					
					case 1863059586:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.advance(global::haxe.lang.Runtime.toInt(dynargs[0]));
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 117802505:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.update(global::haxe.lang.Runtime.toInt(dynargs[0]));
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1114501250:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.done();
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 81457683:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.getResult();
					}
					
					
					case 703183972:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.addDefender(((global::evtedor.battle.entities.Unit) (dynargs[0]) ));
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 842599798:
					{
						#line 8 "src/evtedor/battle/State.hx"
						this.addAttacker(((global::evtedor.battle.entities.Unit) (dynargs[0]) ));
						#line 8 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1692147962:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return this.createEntityId();
					}
					
					
					case 880135316:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.clearTimeout(((global::evtedor.battle._Scheduler.TimeoutEvent) (dynargs[0]) ));
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1082214016:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.addTimeout(global::haxe.lang.Runtime.toInt(dynargs[0]), ((global::haxe.lang.Function) (dynargs[1]) ));
					}
					
					
					case 1099663260:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.damageHqForDestroyedBuilding();
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 2049935179:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.setHq(((global::evtedor.battle.entities.objects.HQ) (dynargs[0]) ));
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1816532349:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.applyDefenterHeroSkills(((global::evtedor.battle.UnitCollection) (dynargs[0]) ), ((global::haxe.root.Array) (dynargs[1]) ), ((global::evtedor.battle.Defs) (dynargs[2]) ));
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1598338183:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.createDefenderHeroes(((global::evtedor.battle.InitState) (dynargs[0]) ), ((global::evtedor.battle.Defs) (dynargs[1]) ));
					}
					
					
					case 2068264085:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.createSquads(((global::evtedor.battle.SquadStats[]) (dynargs[0]) ), ((global::haxe.root.Array) (dynargs[1]) ));
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 848098794:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.createActionMap(((global::evtedor.battle.AttackerMods) (dynargs[0]) ), ((global::evtedor.battle.InitState) (dynargs[1]) ), ((global::evtedor.battle.Defs) (dynargs[2]) ));
					}
					
					
					case 476087924:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.initUnitStatesInSquads(((global::evtedor.battle.SquadStats[]) (dynargs[0]) ), ((global::haxe.root.Array) (dynargs[1]) ));
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1371303748:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.applyDefenterPerks(((global::haxe.ds.StringMap) (dynargs[0]) ), ((global::evtedor.battle.Defs) (dynargs[1]) ));
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 920815523:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.putAttackerPerksToStats(((global::evtedor.battle.AttackerMods) (dynargs[0]) ), ((global::haxe.ds.StringMap) (dynargs[1]) ), ((global::evtedor.battle.Defs) (dynargs[2]) ));
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 687082602:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.applyHeroSkills(((global::evtedor.battle.AttackerMods) (dynargs[0]) ), ((global::evtedor.battle.InitState) (dynargs[1]) ), ((global::evtedor.battle.Defs) (dynargs[2]) ));
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 889186410:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.fillRootAbils(((global::evtedor.battle.AttackerMods) (dynargs[0]) ), ((global::evtedor.battle.InitState) (dynargs[1]) ));
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 965462638:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.createEmptyStats(((global::evtedor.battle.InitState) (dynargs[0]) ));
					}
					
					
					case 219665966:
					{
						#line 14 "src/evtedor/battle/State.hx"
						return this.getSquadIndex(global::haxe.lang.Runtime.toInt(dynargs[0]));
					}
					
					
					case 557566142:
					{
						#line 14 "src/evtedor/battle/State.hx"
						this.addArtilleryBoost(((global::evtedor.battle.actions.ArtilleryBoostStats) (dynargs[0]) ));
						#line 14 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1371126874:
					{
						#line 23 "src/evtedor/battle/State.hx"
						this.addParatroopsDamageAttackSlow(((global::evtedor.battle.DamageAttackSlowStats) (dynargs[0]) ));
						#line 23 "src/evtedor/battle/State.hx"
						break;
					}
					
					
					case 1943434541:
					{
						#line 17 "src/evtedor/battle/State.hx"
						return this.getStackableEffectFactory();
					}
					
					
					default:
					{
						#line 8 "src/evtedor/battle/State.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
			}
			#line default
			// Reached only by the cases that break, which are the void methods, so they return
			// null.
			return default(object);
		}
		
		
		/// <summary>
		/// Adds this class's field names to the list, then lets the base class add its own; a new
		/// field is reachable by name only once it has cases in these switches and an entry here.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				#line 17 "src/evtedor/battle/State.hx"
				baseArr.push("nextUnitId");
				#line 24 "src/evtedor/battle/State.hx"
				baseArr.push("paratroopsDamageAttackSlow");
				#line 23 "src/evtedor/battle/State.hx"
				baseArr.push("paratroopsHealthBonusPercent");
				#line 23 "src/evtedor/battle/State.hx"
				baseArr.push("freezeArmorReduction");
				#line 23 "src/evtedor/battle/State.hx"
				baseArr.push("medkitArmor");
				#line 12 "src/evtedor/battle/State.hx"
				baseArr.push("artilleryBoost");
				#line 20 "src/evtedor/battle/State.hx"
				baseArr.push("scheduler");
				#line 20 "src/evtedor/battle/State.hx"
				baseArr.push("killSquadsOnLose");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("initialDamageDone");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("result");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("endResult");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("endTimeout");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("retreat");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("perBuildingHqDamage");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("hq");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("energy");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("actions");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("mode");
				#line 14 "src/evtedor/battle/State.hx"
				baseArr.push("random");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("nextFxId");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("energyGainBonus");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("defenderHeroes");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("defenders");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("attackers");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("objects");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("occupancy");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("squadIds");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("squads");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("time");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("mapId");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("defs");
				#line 11 "src/evtedor/battle/State.hx"
				baseArr.push("eventHandler");
				#line 8 "src/evtedor/battle/State.hx"
				base.__hx_getFields(baseArr);
			}
			#line default
		}
		
	}
}
