/*
 * Models one attacking squad in a battle: units of a single UnitDef plus an optional hero, built
 * from a SquadState and SquadStats, with starting health taken from saved values or the stats.
 * deploy finds a free point on a deploy contour edge, away from squads already placed, pays the
 * energy cost and schedules the drop on the shared scheduler; dropUnit scatters one unit around a
 * point using the battle's shared random generator and schedules its landing; drop defers a drop
 * by a delay. updateUnit and unitRetreated count deaths and retreats and call checkDone, which
 * sets done once and tells the battle mode. getTargets picks a leader and caches up to four
 * targets per time tick; everything runs through the global State.instance, and the override
 * methods expose fields and methods by name hash.
 */
using haxe.lang;
using System;
namespace evtedor.battle{
	public partial class Squad : haxe.lang.HxObject {
		/// <summary>
		/// Creates a Squad without running the constructor body: every field keeps its CLR default,
		/// so id, extId, heroHealth and targetsUpdatedAt start at 0 rather than -1, no def is
		/// validated, and unitHealthes and initialUnitHealths stay null until set through the
		/// dynamic setters.
		/// </summary>
		public Squad(haxe.lang.EmptyObject empty) {
		}
		public Squad(int id, evtedor.battle.SquadState state, evtedor.battle.SquadStats stats) {
			unchecked {
				// All work is in the static initializer below, which throws a wrapped
				// HaxeException on an unknown unit or hero def or on a squad with nothing to
				// field.
				global::evtedor.battle.Squad.__hx_ctor_evtedor_battle_Squad(this, id, state, stats);
			}
		}
		
		
		/// <summary>
		/// Resets every field to its starting value first, then copies id, extId and stats,
		/// resolves and checks the defs, and builds the starting health lists. Each check throws,
		/// so a constructor call either completes every step or yields no object.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_Squad(global::evtedor.battle.Squad __hx_this, int id, evtedor.battle.SquadState state, evtedor.battle.SquadStats stats) {
			unchecked {
				#line 106 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// -1 marks targets as never computed, so the first getTargets call cannot match a
				// State time of 0 or above and always runs the query.
				__hx_this.targetsUpdatedAt = -1;
				#line 108 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.initialHeroHealth = -1;
				#line 108 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.initialUnitHealths = default(global::haxe.root.Array<object>);
				#line 105 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// -1 means no hero health has arrived through updateUnit yet.
				__hx_this.heroHealth = -1;
				#line 99 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.flare = default(global::evtedor.battle.Flare);
				#line 82 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.selfdeployed = false;
				#line 81 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.done = false;
				#line 78 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.deployTimer = default(global::evtedor.battle._Scheduler.TimeoutEvent);
				#line 74 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.retreatedCount = 0;
				#line 71 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Chained assignment: both landing and creation counters start at 0.
				__hx_this.deployedDone = ( __hx_this.deployedCount = 0 );
				#line 67 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.deadUnitsCount = 0;
				#line 66 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.deadCount = 0;
				#line 62 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.heroDiedAt = default(global::evtedor.battle.Vec2);
				#line 44 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.deployed = false;
				#line 37 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.savedUnitHealthes = default(global::haxe.root.Array);
				#line 42 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.deployDir = default(global::evtedor.battle.Vec2);
				#line 41 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.startPos = default(global::evtedor.battle.Vec2);
				#line 40 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.deployPos = default(global::evtedor.battle.Vec2);
				#line 36 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.id = -1;
				#line 35 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.extId = -1;
				#line 34 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.unitsLevel = 0;
				#line 33 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.totalCount = 0;
				#line 32 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.unitsCount = 0;
				#line 27 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.heroTaken = false;
				#line 130 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// id is the battle-local value passed in; extId keeps the persisted state's id,
				// and updateUnit records health only when extId is 0 or above.
				__hx_this.id = id;
				#line 131 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.extId = state.id;
				#line 133 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.squadStats = stats;
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// A null def skips the existence check; only a non-null name missing from the unit
				// defs map throws.
				if (( state.def != default(string) )) {
					#line 137 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (!(((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.instance.defs.units) )) ).exists(state.def))) {
						#line 137 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						throw global::haxe.lang.HaxeException.wrap("invalid squad unit def");
					}
				}
				#line 139 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.unitsDef = ((global::evtedor.battle.UnitDef) (((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.instance.defs.units) )) ).@get(state.def)) );
				#line 140 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// totalCount starts equal to the regular unit count and gains one below for a
				// living hero; e.g. count 5 with a hero at health 30 gives unitsCount 5 and
				// totalCount 6.
				__hx_this.unitsCount = ( __hx_this.totalCount = state.count );
				#line 142 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.hero = state.hero;
				#line 144 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.heroTaken = false;
				#line 145 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// A hero at health 0 or below stays in hero but is neither validated nor counted,
				// so such a squad needs at least one regular unit to pass the next check.
				if (( ( __hx_this.hero != default(global::evtedor.battle.HeroState) ) && ( __hx_this.hero.health > 0 ) )) {
					#line 146 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (!(((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.instance.defs.heroes) )) ).exists(__hx_this.hero.def))) {
						#line 146 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						throw global::haxe.lang.HaxeException.wrap("invalid squad hero def");
					}
					__hx_this.totalCount++;
				}
				#line 150 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Rejects a squad with nothing to field, e.g. count 0 and no living hero.
				if (( __hx_this.totalCount <= 0 )) {
					#line 150 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					throw global::haxe.lang.HaxeException.wrap("invalid squad");
				}
				#line 151 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				__hx_this.unitsLevel = state.level;
				#line 153 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Saved values are converted to int and pushed into a new array, so later changes
				// to state.savedHealthes do not reach savedUnitHealthes.
				if (( state.savedHealthes != default(global::haxe.root.Array) )) {
					#line 154 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					__hx_this.savedUnitHealthes = new global::haxe.root.Array();
					#line 155 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					{
						#line 155 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int current = 0;
						#line 155 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int max = state.savedHealthes.length;
						#line 155 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						while (( current < max )) {
							#line 155 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							int i = current++;
							#line 156 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							__hx_this.savedUnitHealthes.push(global::haxe.lang.Runtime.toInt(state.savedHealthes.__get(i)));
						}
					}
					#line 158 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					__hx_this.initialUnitHealths = new global::haxe.root.Array<object>();
					#line 159 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					{
						#line 159 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// One starting health per regular unit: the saved value at that index
						// where one exists, otherwise the full unit health from stats. Example:
						// unitsCount 3, saved [40, 55] and stats.unit.health 100 give [40, 55,
						// 100]; saved entries past unitsCount are ignored.
						int current = 0;
						#line 159 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int max = __hx_this.unitsCount;
						#line 159 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						while (( current < max )) {
							#line 159 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							int i = current++;
							#line 160 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							if (( i < __hx_this.savedUnitHealthes.length )) {
								#line 161 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
								__hx_this.initialUnitHealths.push(global::haxe.lang.Runtime.toInt(__hx_this.savedUnitHealthes.__get(i)));
							}
							else {
								#line 163 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
								__hx_this.initialUnitHealths.push(stats.unit.health);
							}
						}
					}
				}
				else {
					#line 166 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					// Without saved values every regular unit starts at stats.unit.health; e.g.
					// unitsCount 2 and health 100 give [100, 100].
					__hx_this.initialUnitHealths = new global::haxe.root.Array<object>();
					#line 167 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					{
						#line 167 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int current = 0;
						#line 167 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int max = __hx_this.unitsCount;
						#line 167 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						while (( current < max )) {
							#line 167 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							current++;
							#line 168 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							__hx_this.initialUnitHealths.push(stats.unit.health);
						}
					}
				}
				#line 171 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Set for any hero, dead or alive: savedHealth when it is not -1, otherwise
				// stats.hero.health, or 0 when stats carries no hero. Without a hero
				// initialHeroHealth stays -1.
				if (( __hx_this.hero != default(global::evtedor.battle.HeroState) )) {
					#line 172 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (( __hx_this.hero.savedHealth != -1 )) {
						#line 173 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						__hx_this.initialHeroHealth = __hx_this.hero.savedHealth;
					}
					else {
						#line 175 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						__hx_this.initialHeroHealth = ( ( stats.hero == null ) ? (0) : (stats.hero.health) );
					}
				}
				#line 178 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Starts empty; updateUnit fills it by unit id as health reports arrive.
				__hx_this.unitHealthes = new global::haxe.ds.IntMap();
			}
			#line default
		}
		
		
		/// <summary>
		/// Number of regular units from state.count; the hero is not included, and deploy charges
		/// energy for these only.
		/// </summary>
		public int unitsCount;
		
		/// <summary>
		/// unitsCount plus one when a living hero was present at construction; checkDone and the
		/// landing closure compare counts against it.
		/// </summary>
		public int totalCount;
		
		public int unitsLevel;
		
		/// <summary>
		/// Id of the persisted squad state; a negative value turns off health recording in
		/// updateUnit.
		/// </summary>
		public int extId;
		
		/// <summary>
		/// Battle-local id; passed to Flare.deploy and included in the deploy and retreat FX
		/// arguments.
		/// </summary>
		public int id;
		
		/// <summary>
		/// Point on the contour edge chosen by deploy after moving clear of other squads; later
		/// deploy calls read it to block space, and a self-deployed hero retreats relative to it.
		/// </summary>
		public global::evtedor.battle.Vec2 deployPos;
		
		/// <summary>
		/// Where units first appear: deployPos itself, or deployPos pulled back along deployDir by
		/// the deploy action's range for a self-deployed squad; retreating self-deployed regular
		/// units head here.
		/// </summary>
		public global::evtedor.battle.Vec2 startPos;
		
		/// <summary>
		/// The contour edge vector turned a quarter turn to (dy, -dx), not normalized, so its
		/// length equals the edge length.
		/// </summary>
		public global::evtedor.battle.Vec2 deployDir;
		
		/// <summary>
		/// Set by deploy, drop or cancelDeploy; deploy and drop throw when it is already set.
		/// </summary>
		public bool deployed;
		
		/// <summary>
		/// Integer copy of state.savedHealthes, or null when the state had none.
		/// </summary>
		public global::haxe.root.Array savedUnitHealthes;
		
		/// <summary>
		/// Hero position divided by 8 (integer division) at the time updateUnit reported its death;
		/// null before that.
		/// </summary>
		public global::evtedor.battle.Vec2 heroDiedAt;
		
		/// <summary>
		/// Every death reported through updateUnit, hero included; counted toward checkDone.
		/// </summary>
		public int deadCount;
		
		/// <summary>
		/// Deaths of regular units only, so deadCount minus this is 1 once the hero has died.
		/// </summary>
		public int deadUnitsCount;
		
		/// <summary>
		/// Stats given at construction; the constructor reads unit and hero health from it.
		/// </summary>
		public global::evtedor.battle.SquadStats squadStats;
		
		/// <summary>
		/// Units created by dropUnit, counted at creation rather than landing; checkDone compares
		/// against it while State.retreat is set.
		/// </summary>
		public int deployedCount;
		
		/// <summary>
		/// Units that actually landed, counted by the landing closure; the flare is released when
		/// this reaches totalCount.
		/// </summary>
		public int deployedDone;
		
		/// <summary>
		/// Units reported through unitRetreated; counts toward checkDone alongside deaths.
		/// </summary>
		public int retreatedCount;
		
		/// <summary>
		/// Pending timeout from deploy, kept so cancelDeploy can clear it; null before deploy and
		/// after cancelDeploy.
		/// </summary>
		public global::evtedor.battle._Scheduler.TimeoutEvent deployTimer;
		
		/// <summary>
		/// Latched by checkDone the first time deaths plus retreats match the target; nothing in
		/// this class clears it.
		/// </summary>
		public bool done;
		
		/// <summary>
		/// True when the map's selfdeployed list holds this squad's unit def id; such squads drop
		/// without delay, spawn behind the edge and walk back on retreat.
		/// </summary>
		public bool selfdeployed;
		
		/// <summary>
		/// When set, landing units are handed to it instead of being ordered to a point; the
		/// landing closure releases it and clears this field once every unit has landed.
		/// </summary>
		public global::evtedor.battle.Flare flare;
		
		/// <summary>
		/// Last hero health reported through updateUnit, floored at 0; -1 until a report arrives.
		/// </summary>
		public int heroHealth;
		
		/// <summary>
		/// Last reported health of each regular unit, keyed by unit id and floored at 0.
		/// </summary>
		public global::haxe.IMap unitHealthes;
		
		/// <summary>
		/// Starting health per regular unit from the constructor; its length equals unitsCount.
		/// </summary>
		public global::haxe.root.Array<object> initialUnitHealths;
		
		/// <summary>
		/// Hero's starting health, or -1 when the squad has no hero.
		/// </summary>
		public int initialHeroHealth;
		
		/// <summary>
		/// State time at which targets was last filled; a match with the current time means the
		/// cached array is returned.
		/// </summary>
		public int targetsUpdatedAt;
		
		/// <summary>
		/// Last non-empty result of getTargets, holding at most four entries.
		/// </summary>
		public global::evtedor.battle.entities.Entity[] targets;
		
		/// <summary>
		/// Unit whose position centres the getTargets queries; replaced when missing or dead by the
		/// living squad member with the most health.
		/// </summary>
		public global::evtedor.battle.entities.Unit leader;
		
		/// <summary>
		/// Hero state from the squad state; may be null, or present with health 0 or below for a
		/// hero that is not fielded.
		/// </summary>
		public global::evtedor.battle.HeroState hero;
		
		public bool heroTaken;
		
		/// <summary>
		/// Shared def for every regular unit, looked up by state.def in the unit defs map.
		/// </summary>
		public global::evtedor.battle.UnitDef unitsDef;
		
		/// <summary>
		/// Validates the requested point against the deploy contours, projects it onto the
		/// contour's first edge, moves it into a stretch not blocked by squads already deployed,
		/// works out the spawn point, checks and spends energy, and schedules the drop closure.
		/// Throws if already deployed, if the point lies in no contour, or if energy is short.
		/// </summary>
		public virtual void deploy(int posX, int posY, int spread, int delay) {
			unchecked {
				#line 182 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (this.deployed) {
					#line 182 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					throw global::haxe.lang.HaxeException.wrap("squad is already deployed");
				}
				#line 184 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Map def for the current mapId; its deploy list is indexed by the contour found
				// next, and its selfdeployed list is checked further down.
				global::evtedor.battle.MapDef mapDef = ((global::evtedor.battle.MapDef) (((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.instance.defs.maps) )) ).@get(global::evtedor.battle.State.instance.mapId)) );
				#line 185 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// The contour lookup takes the point scaled by 1/8; a negative index means no
				// contour contains it.
				int idx = global::evtedor.battle.State.instance.getDeployCountour(( ((double) (posX) ) / 8.0 ), ( ((double) (posY) ) / 8.0 ));
				#line 186 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( idx < 0 )) {
					#line 186 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					throw global::haxe.lang.HaxeException.wrap("invalid deploy position");
				}
				#line 188 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.ContourDef contour = mapDef.deploy[idx];
				#line 190 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Only the contour's first two vertices are used: they define the edge along which
				// squads are placed.
				global::evtedor.battle.Vec2 end = ((global::evtedor.battle.Vec2) (contour.verts.__get(1)) );
				#line 191 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Vec2 start = ((global::evtedor.battle.Vec2) (contour.verts.__get(0)) );
				#line 193 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				int dx = ( end.x - start.x );
				#line 194 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				int dy = ( end.y - start.y );
				#line 195 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// margin is the truncated edge length times 2.5 * 8. Positions along the edge are
				// dot products with the unnormalized edge vector, so a distance s from the start
				// maps to s times the edge length and margin stands for about 20 along the edge.
				// Example: edge (0,0) to (30,40) has length 50, margin 1000 and squared length
				// 2500.
				int margin = ((int) (( ((int) (global::System.Math.Sqrt(((double) (( ( dx * dx ) + ( dy * dy ) )) ))) ) * 2.5 * 8.0 )) );
				#line 195 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// cover holds sorted boundaries of the free stretches in those dot-product units:
				// even indices open a stretch, odd indices close it. It starts as one stretch
				// keeping margin clear at both ends, e.g. [1000, 1500] for the edge above.
				global::haxe.root.Array cover = new global::haxe.root.Array(new object[]{margin, ( ( ( dx * dx ) + ( dy * dy ) ) - margin )});
				#line 197 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				{
					#line 197 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int squadIdx = 0;
					#line 197 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::haxe.root.Array squads = global::evtedor.battle.State.instance.squads;
					#line 197 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					// Each deployed squad with a position cuts [p - 2*margin, p + 2*margin] out of
					// cover, where p is its deployPos projected on this edge; this squad, if
					// listed, is skipped because its deployed flag is still false.
					while (( squadIdx < squads.length )) {
						#line 197 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (squads.__get(squadIdx)) );
						#line 197 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						++squadIdx;
						#line 198 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						if (( (!(squad.deployed)) || ( squad.deployPos == default(global::evtedor.battle.Vec2) ) )) {
							#line 198 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							continue;
						}
						#line 200 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.Vec2 corg = squad.deployPos;
						#line 201 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.Vec2 start1 = ((global::evtedor.battle.Vec2) (contour.verts.__get(0)) );
						#line 202 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// center is the lower end of the blocked stretch.
						int center = ( ( ( dx * ( corg.x - start1.x ) ) + ( dy * ( corg.y - start1.y ) ) ) - ( 2 * margin ) );
						#line 203 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int block_start = 0;
						#line 203 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// Finds the first boundary strictly above center, or cover.length if none;
						// an odd result means center falls inside a free stretch.
						do {
							#line 205 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							if (( center < global::haxe.lang.Runtime.toInt(cover.__get(block_start)) )) {
								#line 203 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
								break;
							}
							#line 203 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							block_start = ( block_start + 1 );
						} while (( block_start < cover.length ));
						#line 208 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.Vec2 corg1 = squad.deployPos;
						#line 209 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.Vec2 start2 = ((global::evtedor.battle.Vec2) (contour.verts.__get(0)) );
						#line 209 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// center1 is the upper end of the blocked stretch.
						int center1 = ( ( ( dx * ( corg1.x - start2.x ) ) + ( dy * ( corg1.y - start2.y ) ) ) + ( 2 * margin ) );
						#line 207 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int block_end = block_start;
						#line 208 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// Continues from block_start to the first boundary at or above center1; an
						// odd result means center1 falls inside a free stretch.
						do {
							#line 210 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							if (( center1 <= global::haxe.lang.Runtime.toInt(cover.__get(block_end)) )) {
								#line 208 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
								break;
							}
							#line 208 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							block_end = ( block_end + 1 );
						} while (( block_end < cover.length ));
						#line 212 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// Inserting at block_end before splicing keeps block_start valid. Example:
						// cover [100, 900], center 300, center1 500: block_start and block_end are
						// both 1, 500 is inserted at 1, nothing is spliced, then 300 is inserted
						// at 1, giving [100, 300, 500, 900].
						if (( ( block_end % 2 ) == 1 )) {
							#line 213 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							cover.insert(block_end, center1);
						}
						#line 216 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// Removes every boundary that lies inside the blocked stretch.
						cover.splice(block_start, ( block_end - block_start ));
						#line 217 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// center becomes the new closing boundary of the stretch it falls in.
						if (( ( block_start % 2 ) == 1 )) {
							#line 218 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							cover.insert(block_start, center);
						}
						#line 221 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// With the edge example, a squad at p 1250 blocks [-750, 3250], which
						// covers [1000, 1500] entirely; the empty list ends the scan since no
						// later squad can free space.
						if (( cover.length <= 0 )) {
							#line 221 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							break;
						}
					}
				}
				#line 223 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Vec2 end1 = ((global::evtedor.battle.Vec2) (contour.verts.__get(1)) );
				#line 224 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Vec2 start3 = ((global::evtedor.battle.Vec2) (contour.verts.__get(0)) );
				#line 225 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				this.deployDir = new global::evtedor.battle.Vec2(( end1.x - start3.x ), ( end1.y - start3.y ));
				#line 227 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Turns the edge vector a quarter turn; edge (30, 40) gives deployDir (40, -30).
				this.deployDir = new global::evtedor.battle.Vec2(this.deployDir.y, ( - ( this.deployDir.x ) ));
				#line 229 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Vec2 start4 = ((global::evtedor.battle.Vec2) (contour.verts.__get(0)) );
				#line 230 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Vec2 end2 = ((global::evtedor.battle.Vec2) (contour.verts.__get(1)) );
				#line 231 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				int dx1 = ( end2.x - start4.x );
				#line 232 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				int dy1 = ( end2.y - start4.y );
				#line 233 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// proj is the requested point's dot product with the edge vector, in the same
				// units as cover.
				int proj = ( ( ( dx1 * ( posX - start4.x ) ) + ( dy1 * ( posY - start4.y ) ) ) );
				#line 235 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Vec2 pt = default(global::evtedor.battle.Vec2);
				#line 236 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Points before the start clamp to the first vertex, points at or past the squared
				// length clamp to the second, and points between are interpolated with integer
				// division. Example: start (0,0), end (30,40), d 2500, proj 1250 give pt (15, 20).
				if (( proj <= 0 )) {
					#line 237 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					pt = start4;
				}
				else {
					#line 239 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int d = ( ( dx1 * dx1 ) + ( dy1 * dy1 ) );
					#line 241 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (( d <= proj )) {
						#line 242 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						pt = end2;
					}
					else {
						#line 244 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						pt = new global::evtedor.battle.Vec2(( ( start4.x * ( d - proj ) ) + ( end2.x * proj ) ) / d, ( ( start4.y * ( d - proj ) ) + ( end2.y * proj ) ) / d);
					}
				}
				#line 246 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// With no free stretch left, pt is used unchanged.
				if (( cover.length > 0 )) {
					#line 247 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int block = 0;
					#line 248 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.Vec2 start5 = ((global::evtedor.battle.Vec2) (contour.verts.__get(0)) );
					#line 248 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					// u is pt's position along the edge; the loop finds the first boundary at or
					// above it, or cover.length.
					int u = ( ( dx1 * ( pt.x - start5.x ) ) + ( dy1 * ( pt.y - start5.y ) ) );
					#line 250 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					do {
						#line 251 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						if (( u <= global::haxe.lang.Runtime.toInt(cover.__get(block)) )) {
							#line 250 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							break;
						}
						#line 250 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						block = ( block + 1 );
					} while (( block < cover.length ));
					#line 252 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					// An even index means u lies outside every free stretch, so u moves to the
					// nearer boundary: the closing one below at block - 1 or the opening one at
					// block. Past the end only the last closing remains; before the first opening
					// only that opening. Example: cover [1000, 1200, 1800, 2000], u 1400: block 2,
					// and 200 < 400, so u becomes 1200. An odd index leaves pt alone.
					if (( ( block % 2 ) == 0 )) {
						#line 253 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						if (( block > 0 )) {
							#line 254 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							if (( ( block >= cover.length ) || ( ( ( u - global::haxe.lang.Runtime.toInt(cover.__get(( block - 1 ))) ) < ( global::haxe.lang.Runtime.toInt(cover.__get(block)) - u ) ) ) )) {
								#line 254 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
								u = global::haxe.lang.Runtime.toInt(cover.__get(( block - 1 )));
							}
							else {
								#line 254 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
								u = global::haxe.lang.Runtime.toInt(cover.__get(block));
							}
						}
						else {
							#line 254 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							u = global::haxe.lang.Runtime.toInt(cover.__get(block));
						}
						#line 256 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// Converts u back to a point as start + edge * u / d per component with
						// integer division; with the edge above, u 1200 gives (14, 19).
						int offsetX = dx1;
						#line 256 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int offsetY = dy1;
						#line 256 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						offsetX *= u;
						#line 256 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						offsetY *= u;
						#line 256 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						offsetX /= ( ( ( dx1 * dx1 ) + ( dy1 * dy1 ) ) );
						#line 256 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						offsetY /= ( ( ( dx1 * dx1 ) + ( dy1 * dy1 ) ) );
						#line 257 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.Vec2 start6 = ((global::evtedor.battle.Vec2) (contour.verts.__get(0)) );
						#line 257 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						pt = new global::evtedor.battle.Vec2(( start6.x + offsetX ), ( start6.y + offsetY ));
					}
				}
				#line 263 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// indexOf returns -1 when the def id is absent, so this is true only when it is
				// listed.
				this.selfdeployed = !(( mapDef.selfdeployed.indexOf(this.unitsDef.defId, null) == -1 ));
				#line 265 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Vec2[] spawn = new global::evtedor.battle.Vec2[]{pt};
				#line 266 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// A self-deployed squad spawns behind pt: deployDir is scaled to the deploy
				// action's range, dividing by its truncated length. Example: deployDir (40, -30),
				// length 50, range 100 give an offset of (80, -60), so spawn is pt - (80, -60).
				if (this.selfdeployed) {
					#line 268 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int dirX = this.deployDir.x;
					#line 268 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int dirY = this.deployDir.y;
					#line 269 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int len = ((global::evtedor.battle.ActionDef) (((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.instance.defs.actions) )) ).@get("deploy")) ).range;
					#line 271 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					dirX *= len;
					#line 272 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					dirY *= len;
					#line 274 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.Vec2 in_ = this.deployDir;
					#line 275 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int len1 = ((int) (global::System.Math.Sqrt(((double) (((( in_.x * in_.x ) + ( in_.y * in_.y )))) ))) );
					#line 278 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					dirX /= len1;
					#line 279 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					dirY /= len1;
					#line 277 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					spawn[0] = new global::evtedor.battle.Vec2(( pt.x - dirX ), ( pt.y - dirY ));
				}
				#line 282 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Squad self = this;
				#line 284 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// defsorted and spawn are one-element arrays handed to the drop closure along with
				// pt.
				global::evtedor.battle.UnitDef[] defsorted = new global::evtedor.battle.UnitDef[]{this.unitsDef};
				#line 348 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// The cost covers regular units only and is checked before the flare, timer and
				// energy are touched; a throw here still leaves deployDir and selfdeployed already
				// set.
				int totalCost = this.unitsDef.deployCost * this.unitsCount;
				#line 350 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( ! ( global::evtedor.battle.State.instance.isEnoughEnergy(totalCost) ) )) {
					#line 351 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					throw global::haxe.lang.HaxeException.wrap("not enough energy for deploy!");
				}
				#line 291 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Flare.deploy is called only while no flare is attached to this squad.
				if (( this.flare == default(global::evtedor.battle.Flare) )) {
					#line 292 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.Flare.deploy(posX, posY, this.id, spread);
				}
				#line 294 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.UnitDef def = defsorted[0];
				#line 295 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Vec2 pos = spawn[0];
				#line 296 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// -1 without a living hero; otherwise chosen from the hero def's squadSpeed: below
				// 100 gives totalCount - 1, exactly 100 gives totalCount / 2, above 100 stays 0.
				// Example with totalCount 6: 5, 3 or 0.
				int hero_idx_plus_1 = -1;
				#line 297 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( ( this.hero != default(global::evtedor.battle.HeroState) ) && ( this.hero.health > 0 ) )) {
					#line 298 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					hero_idx_plus_1 = 0;
					#line 299 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.UnitDef hdef = ((global::evtedor.battle.UnitDef) (((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.instance.defs.heroes) )) ).@get(this.hero.def)) );
					#line 301 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (( hdef.squadSpeed < 100 )) {
						#line 302 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						hero_idx_plus_1 = ( this.totalCount - 1 );
					}
					else {
						#line 304 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						if (( hdef.squadSpeed == 100 )) {
							#line 305 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							hero_idx_plus_1 = ( this.totalCount >> 1 );
						}
					}
				}
				#line 309 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// The closure is stored in an array that is also passed into it, giving the
				// closure a reference to itself.
				global::haxe.lang.Function[] drop = new global::haxe.lang.Function[1];
				#line 310 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				drop[0] = new global::evtedor.battle.Squad_deploy_187__Fun(defsorted, def, pos, hero_idx_plus_1, spawn, drop, delay, pt, self);
				#line 346 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Self-deployed squads fire at the current time, others after delay; the handle is
				// kept for cancelDeploy.
				this.deployTimer = global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + ( ( this.selfdeployed ) ? 0 : delay ) ), drop[0]);
				#line 353 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Energy is spent only after scheduling, as a negative change of totalCost.
				global::evtedor.battle.State.instance.changeEnergy(- ( totalCost ));
				#line 355 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// deployPos and startPos are written before deployed is set; later deploy calls on
				// other squads read deployPos to block space.
				this.deployPos = pt;
				#line 356 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				this.startPos = spawn[0];
				#line 358 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Runs only with a handler attached; takes the next fx id from State and passes
				// the requested point scaled by 1/8, then the unit def id, the chosen point scaled
				// by 1/8, the unscaled deployDir and the squad id.
				if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
					#line 359 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.Vec2f target = new global::evtedor.battle.Vec2f(( ( (double) (pt.x) ) / 8 ), ( ( (double) (pt.y) ) / 8 ));
					#line 360 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.IEventHandler handler = global::evtedor.battle.State.instance.eventHandler;
					#line 360 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					string fxName = "deploy";
					#line 360 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.State battleState = global::evtedor.battle.State.instance;
					#line 360 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int fxId = battleState.nextFxId;
					#line 360 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					battleState.nextFxId = ( fxId + 1 );
					#line 360 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					handler.StartFX(fxName, fxId, default(global::evtedor.battle.actions.Action), new global::evtedor.battle.Vec2f(( ( (double) (posX) ) / 8 ), ( ( (double) (posY) ) / 8 )), new global::haxe.root.Array(new object[]{this.unitsDef.defId, target, this.deployDir, this.id}));
				}
				#line 372 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Set last, so a throw earlier in the method leaves deployed false and deploy can
				// be called again.
				this.deployed = true;
			}
			#line default
		}
		
		
		/// <summary>
		/// Creates one unit at a random point within spread of (posX, posY), adds it to the
		/// attackers at once and schedules its landing after delay. It advances State's shared
		/// random value twice per call, so the order of drops decides every later position.
		/// </summary>
		public virtual void dropUnit(int posX, int posY, int spread, int delay, evtedor.battle.UnitDef def, evtedor.battle.UnitStats stats) {
			unchecked {
				#line 374 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Squad self = this;
				#line 374 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Advances the shared random value: multiply, add, mask, then reduce modulo
				// 233280, keeping it in 0..233279.
				global::evtedor.battle.State.instance.random = ( global::evtedor.battle.State.instance.random * 9301 + 49297 & 134217727 ) % 233280;
				#line 374 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// random * 4096 / 233280 is an integer in 0..4095 whose square root lies in 0..64,
				// so r runs from 0 up to about spread. Taking the root of a uniform value spreads
				// points evenly over the disc's area. Example: random 58320 gives 1024, root 32, r
				// = spread / 2.
				int r = ((int) (( ( global::System.Math.Sqrt(((double) (( ( global::evtedor.battle.State.instance.random * 4096 ) / 233280 )) )) * spread ) / 64.0 )) );
				#line 384 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.State.instance.random = ( global::evtedor.battle.State.instance.random * 9301 + 49297 & 134217727 ) % 233280;
				#line 384 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// The second draw gives an angle in 0..359 degrees.
				int a = ( ( global::evtedor.battle.State.instance.random * 360 ) / 233280 );
				#line 377 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// The table is read only for 0..180; angles above 180 use sin(a) = -sin(360 - a),
				// so 270 reads index 90 and negates it.
				int a1 = ( ( ( ( a % 360 ) + 360 ) ) % 360 );
				#line 378 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				int sin;
				#line 379 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( a1 > 180 )) {
					#line 380 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					a1 = ( 360 - a1 );
					#line 381 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					sin = - ( global::evtedor.battle.MathUtils.sinTable[a1] );
				}
				else {
					#line 383 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					sin = global::evtedor.battle.MathUtils.sinTable[a1];
				}
				#line 18 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// cos is read as sin(a + 90) with the same folding into 0..360 and mirroring.
				int a2 = ( a + 90 );
				#line 19 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				a2 = ( ( ( a2 % 360 ) + 360 ) ) % 360;
				#line 21 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				int cos;
				#line 22 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( a2 > 180 )) {
					#line 23 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					a2 = ( 360 - a2 );
					#line 24 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					cos = - ( global::evtedor.battle.MathUtils.sinTable[a2] );
				}
				else {
					#line 26 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					cos = global::evtedor.battle.MathUtils.sinTable[a2];
				}
				#line 386 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Offsets the centre by r along the angle, dividing each product by 1048576.
				global::evtedor.battle.Vec2 newPos = new global::evtedor.battle.Vec2(( posX + ( ( r * sin ) / 1048576 ) ), ( posY + ( ( r * cos ) / 1048576 ) ));
				#line 388 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// findSpaceAt receives the centre, the negated spread and the candidate point; its
				// result replaces the candidate.
				newPos = global::evtedor.battle.State.instance.occupancy.findSpaceAt(posX, posY, - ( spread ), newPos.x, newPos.y);
				#line 390 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// The def's constructor is invoked dynamically with the def, position, this squad,
				// a fresh id from nextUnitId (post-incremented), stats and -1.
				evtedor.battle.entities.Unit unit = ((evtedor.battle.entities.Unit) (def.ctor.__hx_invokeDynamic(new object[]{def, newPos.x, newPos.y, this, global::evtedor.battle.State.instance.nextUnitId++, stats, -1})) );
				#line 393 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// The unit joins attackers before it lands, so the leader search in getTargets can
				// already pick it.
				global::evtedor.battle.State.instance.attackers.@add(unit);
				#line 396 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// The landing closure runs after delay with the unit, its point and this squad.
				global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + delay ), ((global::haxe.lang.Function) (new global::evtedor.battle.Squad_deploy_219__Fun(unit, newPos, self)) ));
				#line 406 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Counted at creation; deployedDone counts the landing separately.
				this.deployedCount++;
			}
			#line default
		}
		
		
		/// <summary>
		/// Marks the squad deployed now and schedules a closure with the point, spread, period and
		/// duration after delay. Throws if already deployed; unlike deploy it charges no energy and
		/// stores no deployTimer, so cancelDeploy does not clear this timeout.
		/// </summary>
		public virtual void drop(int posX, int posY, int spread, int period, int delay, int duration) {
			unchecked {
				#line 409 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (this.deployed) {
					#line 409 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					throw global::haxe.lang.HaxeException.wrap("squad is already deployed");
				}
				#line 411 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Squad self = this;
				#line 413 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + delay ), ((global::haxe.lang.Function) (new global::evtedor.battle.Squad_drop_318__Fun(spread, posY, posX, period, duration, self)) ));
				#line 429 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				this.deployed = true;
			}
			#line default
		}
		
		
		/// <summary>
		/// Clears the pending deploy timeout if any, runs checkDone, and marks the squad deployed
		/// so later deploy and drop calls throw. Units already created by dropUnit stay in play.
		/// </summary>
		public virtual void cancelDeploy() {
			unchecked {
				#line 431 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( this.deployTimer != default(global::evtedor.battle._Scheduler.TimeoutEvent) )) {
					#line 432 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.State.instance.scheduler.clearTimeout(this.deployTimer);
				}
				#line 434 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				this.deployTimer = default(global::evtedor.battle._Scheduler.TimeoutEvent);
				#line 436 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				this.checkDone();
				#line 438 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				this.deployed = true;
			}
			#line default
		}
		
		
		/// <summary>
		/// Returns 0 without a hero or with a dead one, 1 when no saved health exists, otherwise
		/// savedHealth divided by health * 100. Example: health 50 and savedHealth 2500 give 0.5.
		/// </summary>
		public virtual double getHeroRelativeHealth() {
			unchecked {
				#line 440 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( this.hero != default(global::evtedor.battle.HeroState) )) {
					#line 441 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (( this.hero.health <= 0 )) {
						#line 441 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return 0.0;
					}
					#line 442 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (( this.hero.savedHealth == -1 )) {
						#line 442 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return 1.0;
					}
					#line 444 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					return ( ( (double) (this.hero.savedHealth) ) / ( (double) (( this.hero.health * 100 )) ) );
				}
				#line 447 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				return 0.0;
			}
			#line default
		}
		
		
		/// <summary>
		/// Records a health report and counts deaths. With extId 0 or above, the health floored at
		/// 0 is stored: in heroHealth for the hero, in unitHealthes under the unit id for others.
		/// Every call with health at or below 0 counts one death, so each death is expected to be
		/// reported once.
		/// </summary>
		public virtual void updateUnit(evtedor.battle.entities.Unit unit, int health) {
			unchecked {
				#line 449 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( this.extId >= 0 )) {
					#line 450 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (unit.def.isHero) {
						#line 451 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.heroHealth = ( ( ( health < 0 ) ? (0) : (health) ) );
					}
					else {
						#line 453 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.unitHealthes.@set(unit.id, ( ( ( health < 0 ) ? (0) : (health) ) ));
					}
				}
				#line 457 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( health <= 0 )) {
					#line 458 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					this.deadCount++;
					#line 459 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (unit.def.isHero) {
						#line 460 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// The hero's death point is its position divided by 8 with integer
						// division.
						int x = ( unit.posX / 8 );
						#line 460 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.heroDiedAt = new global::evtedor.battle.Vec2(x, ( unit.posY / 8 ));
					}
					else {
						#line 462 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deadUnitsCount++;
					}
					#line 465 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					// Runs after the counters change so this death can finish the squad.
					this.checkDone();
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Counts the retreat, then either animates a self-deployed unit walking back and schedules
		/// a follow-up, or tells the handler the unit retreated. Afterwards it checks whether the
		/// squad is done and, if so, starts a retreat FX.
		/// </summary>
		public virtual void unitRetreated(evtedor.battle.entities.Unit unit) {
			unchecked {
				#line 467 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				this.retreatedCount++;
				#line 469 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (this.selfdeployed) {
					#line 470 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					// The retreat action's delay doubles as the travel time of the walk back.
					int length = ((global::evtedor.battle.ActionDef) (((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.instance.defs.actions) )) ).@get("retreat")) ).delay;
					#line 473 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.Vec2 target = this.startPos;
					#line 475 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					// Regular units head to startPos; the hero stops at deployPos minus deployDir
					// scaled to speed * length / 1000. Example: speed 200 and length 1500 give
					// 300; with deployDir (40, -30) of length 50 the target is deployPos - (240,
					// -180).
					if (unit.def.isHero) {
						#line 476 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int len = this.deployDir.x;
						#line 477 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int len1 = this.deployDir.y;
						#line 479 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int len21 = len;
						#line 480 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int len31 = len1;
						#line 481 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int dist = ( ( unit.def.speed * length ) / 1000 );
						#line 483 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						len21 = ( len * dist );
						#line 484 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						len31 = ( len1 * dist );
						#line 486 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.Vec2 in_ = this.deployDir;
						#line 487 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int len4 = ((int) (global::System.Math.Sqrt(((double) (((( in_.x * in_.x ) + ( in_.y * in_.y )))) ))) );
						#line 489 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						len21 /= len4;
						#line 490 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						len31 /= len4;
						#line 492 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.Vec2 corg = this.deployPos;
						#line 493 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						target = new global::evtedor.battle.Vec2(( corg.x - len21 ), ( corg.y - len31 ));
					}
					#line 495 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
						#line 496 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						// UnitMove describes a straight move from the current position to the
						// target between time and time + length, both positions scaled by 1/8.
						global::evtedor.battle.Vec2f fromPos = new global::evtedor.battle.Vec2f(( ( (double) (unit.posX) ) / 8 ), ( ( (double) (unit.posY) ) / 8 ));
						#line 496 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.Vec2f toPos = new global::evtedor.battle.Vec2f(( ( (double) (target.x) ) / 8 ), ( ( (double) (target.y) ) / 8 ));
						#line 496 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.State.instance.eventHandler.UnitMove(unit.id, fromPos, global::evtedor.battle.State.instance.time, toPos, ( global::evtedor.battle.State.instance.time + length ));
					}
					#line 498 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					// The follow-up closure receives only the unit and runs when the walk ends.
					global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + length ), ((global::haxe.lang.Function) (new global::evtedor.battle.Squad_unitRetreated_389__Fun(unit)) ));
				}
				else {
					#line 504 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
						#line 505 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						global::evtedor.battle.State.instance.eventHandler.UnitRetreat(unit.id);
					}
				}
				#line 509 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// The FX test below reads done whether checkDone set it now or on an earlier
				// event.
				this.checkDone();
				#line 511 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( this.done && ( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) ) )) {
					#line 512 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.Vec2 corg1 = this.deployPos;
					#line 513 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.Vec2f fxPos = new global::evtedor.battle.Vec2f(( ( (double) (corg1.x) ) / 8 ), ( ( (double) (corg1.y) ) / 8 ));
					#line 514 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.IEventHandler handler = global::evtedor.battle.State.instance.eventHandler;
					#line 514 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					string fxName = "retreat";
					#line 514 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.State battleState = global::evtedor.battle.State.instance;
					#line 514 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int fxId = battleState.nextFxId;
					#line 514 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					battleState.nextFxId = ( fxId + 1 );
					#line 514 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					// The retreat FX sits at deployPos scaled by 1/8 and carries the squad id as
					// its only argument.
					handler.StartFX(fxName, fxId, default(global::evtedor.battle.actions.Action), fxPos, new global::haxe.root.Array(new object[]{this.id}));
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Latches done once deaths plus retreats equal the expected count: deployedCount while
		/// State.retreat is set, otherwise totalCount. Only the first match calls mode.squadKilled.
		/// Example: totalCount 6 with 4 deaths and 2 retreats finishes; with State.retreat set and
		/// 3 units dropped, 2 deaths and 1 retreat finish.
		/// </summary>
		public virtual void checkDone() {
			unchecked {
				#line 523 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (this.done) {
					#line 524 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					return;
				}
				#line 527 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				if (( this.deadCount + this.retreatedCount == ( ( global::evtedor.battle.State.instance.retreat ) ? (this.deployedCount) : (this.totalCount) ) )) {
					#line 528 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					this.done = true;
					#line 529 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					global::evtedor.battle.State.instance.mode.squadKilled();
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Returns up to four entities for the squad, computed at most once per State time tick. It
		/// picks a leader, then queries State objects and defenders around the leader with closures
		/// that fill t and e and count into targetsCount. Returns null when nothing is found.
		/// </summary>
		public virtual evtedor.battle.entities.Entity[] getTargets() {
			unchecked {
				#line 536 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.Squad self = this;
				#line 537 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// A hit happens only after a non-empty result in this same tick.
				if (( this.targetsUpdatedAt == global::evtedor.battle.State.instance.time )) {
					#line 538 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					return this.targets;
				}
				#line 541 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Scans every living attacker that belongs to this squad and keeps the one with
				// the most health; ties keep the earlier one. A dead leader has health at or below
				// 0, so any living member replaces it, and with none alive the old leader stays.
				if (( ( self.leader == default(global::evtedor.battle.entities.Unit) ) || ( self.leader.health <= 0 ) )) {
					#line 544 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					evtedor.battle.UnitCollection attackers = global::evtedor.battle.State.instance.attackers;
					#line 544 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int len = attackers.count;
					#line 544 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					evtedor.battle.entities.Unit[] arr = attackers.units;
					#line 544 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int i = 0;
					#line 544 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					while (( i < len )) {
						#line 544 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						evtedor.battle.entities.Unit candidate = arr[i++];
						#line 545 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						if (( ( !(global::evtedor.battle.Squad.ReferenceEquals(candidate.squad,self)) ) || ( candidate.health <= 0 ) )) {
							#line 545 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							continue;
						}
						#line 547 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						if (( ( self.leader == default(global::evtedor.battle.entities.Unit) ) || ( candidate.health > self.leader.health ) )) {
							#line 548 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
							self.leader = candidate;
						}
					}
				}
				#line 554 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Squared search radius passed to both queries; each of the four slots starts with
				// an empty entity in t and this value in e.
				int maxDistSqr = 64000000;
				#line 556 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// maxDist, targetsCount, e and t are single arrays shared with both query
				// closures, which may update them.
				int[] maxDist = new int[]{maxDistSqr};
				#line 560 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				evtedor.battle.entities.Entity[] t = new evtedor.battle.entities.Entity[4];
				#line 561 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				int[] e = new int[4];
				#line 561 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				{
					#line 561 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					int slot = 0;
					#line 561 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					while (( slot < 4 )) {
						#line 561 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						int idx = slot++;
						#line 562 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						t[idx] = default(global::evtedor.battle.entities.Entity);
						#line 563 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						e[idx] = maxDist[0];
					}
				}
				#line 565 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				int[] targetsCount = new int[1];
				#line 566 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Objects are queried first and defenders second, both centred on the leader and
				// sharing the slot arrays, so defenders compete with objects for the same four
				// slots.
				global::evtedor.battle.State.instance.objects.query(self.leader.posX, self.leader.posY, maxDist[0], new global::evtedor.battle.Squad_getTargets_447__Fun(maxDist, targetsCount, e, t, self), null);
				#line 589 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::evtedor.battle.State.instance.defenders.query(self.leader.posX, self.leader.posY, maxDist[0], new global::evtedor.battle.Squad_getTargets_471__Fun(maxDist, targetsCount, e, t, self), null);
				#line 612 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Clamps the count to the four slots.
				if (( 4 < targetsCount[0] )) {
					#line 613 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					targetsCount[0] = 4;
				}
				#line 617 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// An empty result leaves targets and targetsUpdatedAt untouched, so another call
				// in the same tick queries again.
				if (( targetsCount[0] <= 0 )) {
					#line 617 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					return default(global::evtedor.battle.entities.Entity[]);
				}
				#line 619 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Copies the first targetsCount slots into a fresh array and stamps the current
				// tick.
				self.targets = new evtedor.battle.entities.Entity[targetsCount[0]];
				#line 620 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				global::System.Array.Copy(((global::System.Array) (t) ), 0, ((global::System.Array) (self.targets) ), 0, targetsCount[0]);
				#line 621 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				self.targetsUpdatedAt = global::evtedor.battle.State.instance.time;
				#line 623 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				return self.targets;
			}
			#line default
		}
		
		
		/// <summary>
		/// Sets an integer field from a double by name hash, truncating with an int cast; unknown
		/// hashes go to the base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				switch (hash) {
					case 734640352:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.unitsCount = ((int) (value) );
						return value;
					}
					
					
					case 1359231595:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.totalCount = ((int) (value) );
						return value;
					}
					
					
					case 1405716885:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.unitsLevel = ((int) (value) );
						return value;
					}
					
					
					case 1998747356:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.extId = ((int) (value) );
						return value;
					}
					
					
					case 23515:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.id = ((int) (value) );
						return value;
					}
					
					
					case 303485835:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deadCount = ((int) (value) );
						return value;
					}
					
					
					case 1938505892:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deadUnitsCount = ((int) (value) );
						return value;
					}
					
					
					case 1898832041:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deployedCount = ((int) (value) );
						return value;
					}
					
					
					case 1021119976:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deployedDone = ((int) (value) );
						return value;
					}
					
					
					case 1524138377:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.retreatedCount = ((int) (value) );
						return value;
					}
					
					
					case 157223990:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.heroHealth = ((int) (value) );
						return value;
					}
					
					
					case 30567898:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.initialHeroHealth = ((int) (value) );
						return value;
					}
					
					
					case 1381145516:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.targetsUpdatedAt = ((int) (value) );
						return value;
					}
					
					
					default:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return base.__hx_setField_f(field, hash, value, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Sets any field by name hash, converting value fields through the runtime's toInt and
		/// toBool and casting reference fields; unknown hashes go to the base class. Values set
		/// here skip the constructor checks.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				switch (hash) {
					case 1158363130:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.hero = ((global::evtedor.battle.HeroState) (value) );
						return value;
					}
					
					
					case 1195217901:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.heroTaken = global::haxe.lang.Runtime.toBool(value);
						return value;
					}
					
					
					case 343070614:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.unitsDef = ((global::evtedor.battle.UnitDef) (value) );
						return value;
					}
					
					
					case 734640352:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.unitsCount = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1359231595:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.totalCount = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1405716885:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.unitsLevel = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1998747356:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.extId = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 23515:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.id = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 282411437:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deployPos = ((global::evtedor.battle.Vec2) (value) );
						return value;
					}
					
					
					case 1117325906:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.startPos = ((global::evtedor.battle.Vec2) (value) );
						return value;
					}
					
					
					case 281813350:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deployDir = ((global::evtedor.battle.Vec2) (value) );
						return value;
					}
					
					
					case 10901062:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deployed = global::haxe.lang.Runtime.toBool(value);
						return value;
					}
					
					
					case 1903054805:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.savedUnitHealthes = ((global::haxe.root.Array) (value) );
						return value;
					}
					
					
					case 1076529361:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.heroDiedAt = ((global::evtedor.battle.Vec2) (value) );
						return value;
					}
					
					
					case 303485835:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deadCount = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1938505892:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deadUnitsCount = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1989956869:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.squadStats = ((global::evtedor.battle.SquadStats) (value) );
						return value;
					}
					
					
					case 1898832041:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deployedCount = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1021119976:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deployedDone = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1524138377:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.retreatedCount = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 730438686:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.deployTimer = ((global::evtedor.battle._Scheduler.TimeoutEvent) (value) );
						return value;
					}
					
					
					case 1114501250:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.done = global::haxe.lang.Runtime.toBool(value);
						return value;
					}
					
					
					case 218058194:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.selfdeployed = global::haxe.lang.Runtime.toBool(value);
						return value;
					}
					
					
					case 42742990:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.flare = ((global::evtedor.battle.Flare) (value) );
						return value;
					}
					
					
					case 157223990:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.heroHealth = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 587631278:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.unitHealthes = ((global::haxe.IMap) (value) );
						return value;
					}
					
					
					case 397861903:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.initialUnitHealths = ((global::haxe.root.Array<object>) (value) );
						return value;
					}
					
					
					case 30567898:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.initialHeroHealth = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1381145516:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.targetsUpdatedAt = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 141030402:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.targets = ((global::evtedor.battle.entities.Entity[]) (value) );
						return value;
					}
					
					
					case 376273673:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						this.leader = ((global::evtedor.battle.entities.Unit) (value) );
						return value;
					}
					
					
					default:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Reads a field by name hash, boxing value fields; for a method name it returns a Closure
		/// bound to this squad so the method can be called later through the runtime.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				switch (hash) {
					case 1158363130:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.hero;
					}
					
					
					case 1195217901:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.heroTaken;
					}
					
					
					case 343070614:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.unitsDef;
					}
					
					
					case 734640352:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.unitsCount;
					}
					
					
					case 1359231595:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.totalCount;
					}
					
					
					case 1405716885:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.unitsLevel;
					}
					
					
					case 1998747356:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.extId;
					}
					
					
					case 23515:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.id;
					}
					
					
					case 282411437:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.deployPos;
					}
					
					
					case 1117325906:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.startPos;
					}
					
					
					case 281813350:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.deployDir;
					}
					
					
					case 10901062:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.deployed;
					}
					
					
					case 1903054805:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.savedUnitHealthes;
					}
					
					
					case 1076529361:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.heroDiedAt;
					}
					
					
					case 303485835:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.deadCount;
					}
					
					
					case 1938505892:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.deadUnitsCount;
					}
					
					
					case 1989956869:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.squadStats;
					}
					
					
					case 1898832041:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.deployedCount;
					}
					
					
					case 1021119976:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.deployedDone;
					}
					
					
					case 1524138377:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.retreatedCount;
					}
					
					
					case 730438686:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.deployTimer;
					}
					
					
					case 1114501250:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.done;
					}
					
					
					case 218058194:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.selfdeployed;
					}
					
					
					case 42742990:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.flare;
					}
					
					
					case 157223990:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.heroHealth;
					}
					
					
					case 587631278:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.unitHealthes;
					}
					
					
					case 397861903:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.initialUnitHealths;
					}
					
					
					case 30567898:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.initialHeroHealth;
					}
					
					
					case 1381145516:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.targetsUpdatedAt;
					}
					
					
					case 141030402:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.targets;
					}
					
					
					case 376273673:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return this.leader;
					}
					
					
					case 1472821772:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(((object) (this) ), global::haxe.lang.Runtime.toString("getTargets"), ((int) (1472821772) ))) );
					}
					
					
					case 1569098328:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(((object) (this) ), global::haxe.lang.Runtime.toString("getHeroRelativeHealth"), ((int) (1569098328) ))) );
					}
					
					
					case 106870061:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(((object) (this) ), global::haxe.lang.Runtime.toString("updateUnit"), ((int) (106870061) ))) );
					}
					
					
					case 348456514:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(((object) (this) ), global::haxe.lang.Runtime.toString("unitRetreated"), ((int) (348456514) ))) );
					}
					
					
					case 374192490:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(((object) (this) ), global::haxe.lang.Runtime.toString("checkDone"), ((int) (374192490) ))) );
					}
					
					
					case 850763585:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(((object) (this) ), global::haxe.lang.Runtime.toString("cancelDeploy"), ((int) (850763585) ))) );
					}
					
					
					case 1114650671:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(((object) (this) ), global::haxe.lang.Runtime.toString("drop"), ((int) (1114650671) ))) );
					}
					
					
					case 1933865555:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(((object) (this) ), global::haxe.lang.Runtime.toString("dropUnit"), ((int) (1933865555) ))) );
					}
					
					
					case 1837295143:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(((object) (this) ), global::haxe.lang.Runtime.toString("deploy"), ((int) (1837295143) ))) );
					}
					
					
					default:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Reads an integer field as a double by name hash; unknown hashes go to the base class.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				switch (hash) {
					case 734640352:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.unitsCount) );
					}
					
					
					case 1359231595:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.totalCount) );
					}
					
					
					case 1405716885:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.unitsLevel) );
					}
					
					
					case 1998747356:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.extId) );
					}
					
					
					case 23515:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.id) );
					}
					
					
					case 303485835:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.deadCount) );
					}
					
					
					case 1938505892:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.deadUnitsCount) );
					}
					
					
					case 1898832041:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.deployedCount) );
					}
					
					
					case 1021119976:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.deployedDone) );
					}
					
					
					case 1524138377:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.retreatedCount) );
					}
					
					
					case 157223990:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.heroHealth) );
					}
					
					
					case 30567898:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.initialHeroHealth) );
					}
					
					
					case 1381145516:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return ((double) (this.targetsUpdatedAt) );
					}
					
					
					default:
					{
						#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Calls a method by name hash, converting each dynargs entry to the parameter type; void
		/// methods end with null, and getHeroRelativeHealth and getTargets return their results
		/// directly. dynargs must hold at least as many entries as the method takes.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				switch (hash) {
					case 1837295143:
					{
						#line 1 "/<generated>"
						this.deploy(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]));
					}
					break;
					
					
					case 1933865555:
					{
						#line 1 "/<generated>"
						this.dropUnit(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), ((global::evtedor.battle.UnitDef) (dynargs[4]) ), ((global::evtedor.battle.UnitStats) (dynargs[5]) ));
					}
					break;
					
					
					case 1114650671:
					{
						#line 1 "/<generated>"
						this.drop(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), global::haxe.lang.Runtime.toInt(dynargs[4]), global::haxe.lang.Runtime.toInt(dynargs[5]));
					}
					break;
					
					
					case 850763585:
					{
						#line 1 "/<generated>"
						this.cancelDeploy();
					}
					break;
					
					
					case 1569098328:
					{
						#line 1 "/<generated>"
						return this.getHeroRelativeHealth();
					}
					
					
					case 106870061:
					{
						#line 1 "/<generated>"
						this.updateUnit(((evtedor.battle.entities.Unit) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]));
					}
					break;
					
					
					case 348456514:
					{
						#line 1 "/<generated>"
						this.unitRetreated(((evtedor.battle.entities.Unit) (dynargs[0]) ));
					}
					break;
					
					
					case 374192490:
					{
						#line 1 "/<generated>"
						this.checkDone();
					}
					break;
					
					
					case 1472821772:
					{
						#line 1 "/<generated>"
						return this.getTargets();
					}
					
					
					default:
					{
						#line 1 "/<generated>"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				#line 1 "/<generated>"
				return default(object);
			}
			#line default
		}
		
		
		/// <summary>
		/// Appends the field names to baseArr, then lets the base class add its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("leader");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("targets");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("targetsUpdatedAt");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("allDead");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("initialHeroHealth");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("initialUnitHealths");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("deployDone");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("unitHealthes");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("heroHealth");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("flare");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("selfdeployed");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("done");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("deployTimer");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("retreatedCount");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("deployedDone");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("deployedCount");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("squadStats");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("deadUnitsCount");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("deadCount");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("heroDiedAt");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("deployed");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("savedUnitHealthes");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("deployDir");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("startPos");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("deployPos");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("id");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("extId");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("unitsLevel");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("totalCount");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("unitsCount");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("unitsDef");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("heroTaken");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				baseArr.push("hero");
				#line 136 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				base.__hx_getFields(baseArr);
			}
			#line default
		}
		
	}
}
