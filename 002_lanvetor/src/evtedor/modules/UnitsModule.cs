/*
 * Recruits and trains units on training grounds. Each ground's squad is kept under self.squads,
 * keyed by the ground's item id, and the ground's training window is kept in its map item state as
 * stateId, startTime and endTime. calculateUnitCapacity and calculateUnitRecruit price a recruit
 * without writing anything; recruitUnits then applies the recruit to the squad, the ground state
 * and the player's resources, and recruitUnitsToAllSquads repeats it for idle grounds with free
 * space. Progress is always derived from the time window: updateTraining moves finished units from
 * trainingCount into count, and the update, speedup, abort and refill paths all go through it,
 * while finishTraining completes a ground at once.
 */
using System;
namespace evtedor.modules {
	/// <summary>
	/// All squad and ground data live in storage and mapStorage; the class itself keeps only its
	/// seven collaborators, so every method reads fresh state on each call.
	/// </summary>
	public class UnitsModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Player data read and written by path arrays: squads under
		/// self.squads.&lt;groundId&gt;.units with defId, count and optional trainingCount, and
		/// grounds under map.items.&lt;groundId&gt;.
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Static definitions, looked up by paths such as units.&lt;defId&gt; (levels,
		/// requiredSpace, hidden) and mapItems.&lt;defId&gt; (levels with capacity).
		/// </summary>
		public global::evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Used to replace a ground's state through setMapItemState, to check isPrimaryOwnedMap
		/// before squad updates, and to register the two change listeners in the constructor.
		/// </summary>
		public global::evtedor.StateMapStorage mapStorage;
		
		/// <summary>
		/// Charges the player with spendResources and pays back with addResources; every charge and
		/// refund here carries a ResourceChangeReason naming the unit def.
		/// </summary>
		public global::evtedor.modules.PlayerModule player;
		
		/// <summary>
		/// Source of storage, defs and idsProvider for building a SelfPerkProvider, which supplies
		/// the TrainingGroundCapacity bonus added to a ground's base capacity.
		/// </summary>
		public global::evtedor.modules.perks.PerksQueries perks;
		
		/// <summary>
		/// getUnitLevel picks which entry of a unit def's levels array sets buyCost and
		/// trainDuration.
		/// </summary>
		public global::evtedor.modules.research.ResearchQueries research;
		
		/// <summary>
		/// Turns a resource cost or a time span into a price paid in the real resource, always
		/// under the recruiting tag.
		/// </summary>
		public global::evtedor.modules.ResourceExchangeModule resourceExchange;
		
		/// <summary>
		/// Skips all setup: fields stay null and no listeners are registered, so an instance built
		/// this way must get its fields set, for example through __hx_setField, before any method
		/// is called.
		/// </summary>
		public UnitsModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// Stores the collaborators and registers this module's map change listeners; all work
		/// happens in the static helper below.
		/// </summary>
		public UnitsModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.PlayerModule player, global::evtedor.modules.perks.PerksQueries perks, global::evtedor.modules.research.ResearchQueries research, global::evtedor.modules.ResourceExchangeModule resourceExchange) {
			global::evtedor.modules.UnitsModule.__hx_ctor_evtedor_modules_UnitsModule(this, storage, defs, mapStorage, player, perks, research, resourceExchange);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_UnitsModule(global::evtedor.modules.UnitsModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.PlayerModule player, global::evtedor.modules.perks.PerksQueries perks, global::evtedor.modules.research.ResearchQueries research, global::evtedor.modules.ResourceExchangeModule resourceExchange) {
			unchecked {
				__hx_this.storage = storage;
				__hx_this.defs = defs;
				__hx_this.mapStorage = mapStorage;
				__hx_this.player = player;
				__hx_this.perks = perks;
				__hx_this.research = research;
				__hx_this.resourceExchange = resourceExchange;
				// Both listeners are added on every construction, so building two modules over the
				// same mapStorage registers each listener twice. TrainingGroundListener gets this
				// module as well as storage and defs.
				mapStorage.changeHandler.addListener(( (global::evtedor.modules.TrainingGroundListener) (new global::evtedor.modules.TrainingGroundListener(__hx_this, storage, defs)) ));
				mapStorage.changeHandler.addListener(( (global::evtedor.modules.UnitMutatorListener) (new global::evtedor.modules.UnitMutatorListener(storage, defs)) ));
			}
		}
		
		
		/// <summary>
		/// Returns how many units of unitDef fit on a ground of the given level: (base capacity +
		/// TrainingGroundCapacity perk) / requiredSpace, truncated toward zero. For example,
		/// capacity 20, perk 5 and requiredSpace 3 give 25 / 3 = 8.33, returned as 8.
		/// </summary>
		public virtual int calculateUnitCapacity(int groundLevel, object unitDef) {
			unchecked {
				// The capacity table always comes from the mapItems entry named trainingGround,
				// whatever the ground's own defId is; a missing entry throws.
				object param = this.defs._get(new global::haxe.root.Array(new object[]{"mapItems", "trainingGround"}));
				if (param == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:49: characters 25-80)");
				}
				
				// groundLevel indexes levels directly, so level n reads the n-th entry counting
				// from zero.
				int trainingGround = ((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::evtedor.CastTools.to_TrainingGroundDef(param), "levels", 609205871, true))).__get(groundLevel), "capacity", 1136329018, true)) );
				global::evtedor.modules.perks.PerksQueries param1 = this.perks;
				// The perk value is truncated to int before it is added, and the division is done
				// in double, so a fractional result is floored only once, at the end.
				return ((int) (((double) (( ((int) (trainingGround) ) + ( (int) (new global::evtedor.modules.perks.SelfPerkProvider(param1.storage, param1.defs, param1.idsProvider).getValue(global::evtedor._ReservedPerkEffectId.ReservedPerkEffectId_Impl_.toPerkEffectId(((string) ("TrainingGroundCapacity"))))) ) ))) / ((double) (((int) (global::haxe.lang.Runtime.getField_f(unitDef, "requiredSpace", 975901415, true)) )))) );
			}
		}
		
		
		/// <summary>
		/// Prices filling a ground with unitDefId and returns a dynamic object with cost and type
		/// (a RecruitType), plus count, duration and instantCost as numbers; recruitUnits reads
		/// these fields by name. Nothing is written to storage, and count can come out zero or
		/// negative when the squad is already full.
		/// </summary>
		public virtual object calculateUnitRecruit(object ground, string unitDefId, bool instant) {
			unchecked {
				object unitDef = this.defs._get(new global::haxe.root.Array(new object[]{"units", unitDefId}));
				if (unitDef == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:55: characters 23-56)");
				}
				
				// Price and train time come from the level the player has researched for the new
				// unit def.
				object unitLevelDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true))).__get(this.research.getUnitLevel(unitDefId));
				// maxCount starts at the full capacity and, in the refill case only, shrinks to
				// the free space.
				int maxCount = this.calculateUnitCapacity(((int) (global::haxe.lang.Runtime.getField_f(ground, "level", 1919096196, true)) ), unitDef);
				
				// Walks self.squads.<itemId>.units with null checks at each step, so a missing
				// self, squads map or squad all count as having no units.
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object squads = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null );
				object squad = ( (squads != null) ? global::haxe.root.Reflect.@field(squads, global::haxe.root.Std.@string(((object) ((int) (global::haxe.lang.Runtime.getField_f(ground, "itemId", 151629774, true)) )))) : null );
				object unit = ( (squad != null) ? global::haxe.lang.Runtime.getField(squad, "units", 652700015, true) : null );
				
				// New when the ground has no squad yet, Refill when it holds the same def, and
				// Change when it holds a different def that will be replaced.
				global::evtedor.modules._UnitsModule.RecruitType ret = null;
				if (unit == null) {
					ret = global::evtedor.modules._UnitsModule.RecruitType.New;
				}
				else if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unit, "defId", 1461859584, true)) == unitDefId) {
					object trainingCount = global::haxe.lang.Runtime.getField(unit, "trainingCount", 423710805, true);
					maxCount -= ( ((int) (global::haxe.lang.Runtime.getField_f(unit, "count", 1248019663, true)) ) + ( (trainingCount != null) ? global::haxe.lang.Runtime.toInt(trainingCount) : 0 ) );
					ret = global::evtedor.modules._UnitsModule.RecruitType.Refill;
				}
				else {
					// A Change needs the old unit's def to value the units that are replaced, and
					// throws if that def is gone.
					object oldUnitDef = this.defs._get(new global::haxe.root.Array(new object[]{"units", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unit, "defId", 1461859584, true))}));
					if (oldUnitDef == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:71: characters 38-80)");
					}
					
					object oldTrainingCount = global::haxe.lang.Runtime.getField(unit, "trainingCount", 423710805, true);
					// All old units, finished and in training, are valued, and maxCount keeps the
					// full capacity because the new def replaces the whole squad.
					int leftSpace1 = ( ((int) (global::haxe.lang.Runtime.getField_f(unit, "count", 1248019663, true)) ) + ( (oldTrainingCount != null) ? global::haxe.lang.Runtime.toInt(oldTrainingCount) : 0 ) );
					object oldUnitLevelDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(oldUnitDef, "levels", 609205871, true))).__get(this.research.getUnitLevel(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unit, "defId", 1461859584, true))));
					// The refund carried by Change is the old buyCost at the old def's researched
					// level times the old head count.
					ret = global::evtedor.modules._UnitsModule.RecruitType.Change(global::evtedor.ResourceTools.mul(global::haxe.lang.Runtime.getField(oldUnitLevelDef, "buyCost", 185780403, true), leftSpace1));
				}
				
				// Full price of the units being bought: buyCost times maxCount, for example
				// buyCost 50 and count 3 give 150 per resource.
				object cost = global::evtedor.ResourceTools.mul(global::haxe.lang.Runtime.getField(unitLevelDef, "buyCost", 185780403, true), maxCount);
				int instantCost = 0;
				// instantCost is the real price of skipping everything: the exchange price of the
				// resource cost plus the price of the whole train time. It stays 0 unless instant
				// is true.
				if (instant) {
					instantCost = ((int) (global::haxe.lang.Runtime.getField_f(this.resourceExchange.getResourcesCost(cost, ((string) ("recruiting"))), "total", 338842564, true)) );
					
					// The whole train time is passed to exchangeTime as both of its time
					// arguments.
					double timeOffset = ( global::haxe.lang.Runtime.getField_f(unitLevelDef, "trainDuration", 658794300, true) * ((double) (maxCount) ) );
					instantCost += this.resourceExchange.exchangeTime(timeOffset, timeOffset, ((string) ("recruiting")));
				}
				
				// Train time grows linearly with the count, for example trainDuration 5 and 3
				// units give 15.
				double duration = ( global::haxe.lang.Runtime.getField_f(unitLevelDef, "trainDuration", 658794300, true) * ((double) (maxCount) ) );
				// Returns cost, type, duration, count and instantCost, with the numeric values
				// stored as doubles.
				return new global::haxe.lang.DynamicObject(new int[]{1103412813, 1292432058}, new object[]{cost, ret}, new int[]{344854356, 1248019663, 1552172494}, new double[]{duration, ((double) (maxCount) ), ((double) (instantCost) )});
			}
		}
		
		
		/// <summary>
		/// Buys units for one ground and starts or extends its training. It throws when the ground
		/// item is missing or the ground has no free space; otherwise it writes the state, then the
		/// squad, then the resource changes. The instant mode chooses whether the ground keeps
		/// training or finishes at once.
		/// </summary>
		public virtual void recruitUnits(int groundId, string unitDefId, bool spendReal, global::evtedor.modules.InstantType instant, double time) {
			unchecked {
				object map = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
				object items = ( (map != null) ? global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null );
				// The ground id is turned into a string key, so map.items and self.squads must
				// both be keyed by the decimal id.
				object param = ( (items != null) ? global::haxe.root.Reflect.@field(items, global::haxe.root.Std.@string(((object) (groundId) ))) : null );
				if (param == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:96: characters 22-61)");
				}
				
				object ground = global::evtedor.CastTools.to_TrainingGround(param);
				
				// Only the ForReal mode asks for instantCost, since that is the only value the
				// instant path charges later.
				object recruit = this.calculateUnitRecruit(ground, unitDefId, ( ((object) (instant) ) == ((object) (global::evtedor.modules.InstantType.ForReal) ) ));
				
				// A full ground aborts before any write, so a failed recruit changes neither
				// resources nor state.
				if (((int) (global::haxe.lang.Runtime.getField_f(recruit, "count", 1248019663, true)) ) <= 0) {
					object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object squads = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null );
					object squad = ( (squads != null) ? global::haxe.root.Reflect.@field(squads, global::haxe.root.Std.@string(((object) ((int) (global::haxe.lang.Runtime.getField_f(ground, "itemId", 151629774, true)) )))) : null );
					object unit = ( (squad != null) ? global::haxe.lang.Runtime.getField(squad, "units", 652700015, true) : null );
					// The error text carries the ground's stateId and level, and also the squad's
					// count and trainingCount when a squad exists, to show why no space was left.
					string message = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Плац заполнен! stateId = ", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "stateId", 912399436, true))), " | level = "), global::haxe.lang.Runtime.toString(((object) ((int) (global::haxe.lang.Runtime.getField_f(ground, "level", 1919096196, true)) ))));
					if (unit != null) {
						object trainingCount = global::haxe.lang.Runtime.getField(unit, "trainingCount", 423710805, true);
						message = global::haxe.lang.Runtime.concat(message, global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(" | count = ", global::haxe.lang.Runtime.toString(((object) ((int) (global::haxe.lang.Runtime.getField_f(unit, "count", 1248019663, true)) )))), " | trainingCount = "), global::haxe.lang.Runtime.toString(((object) (( (trainingCount != null) ? global::haxe.lang.Runtime.toInt(trainingCount) : 0 ))))));
					}
					
					throw global::haxe.lang.HaxeException.wrap(message);
				}
				
				// A refill on a ground that is still training first banks the finished units and
				// keeps the rest in training, ahead of the newly bought ones.
				int prevTrainingCount = 0;
				double prevRemaining = 0d;
				// Index 1 is Refill. Only a ground that is still training has a window to merge;
				// an idle refill starts a fresh window.
				if (( ((global::evtedor.modules._UnitsModule.RecruitType) (global::haxe.lang.Runtime.getField(recruit, "type", 1292432058, true)) )._hx_index == 1 ) && ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "stateId", 912399436, true)) == "training" )) {
					double prevEndTime = global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "endTime", 790726024, true);
					object prevUnits = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "squads", 1492251769, true), global::haxe.root.Std.@string(((object) (groundId) ))), "units", 652700015, true);
					// This banks progress up to time, so prevTrainingCount is only the unfinished
					// part. The total was already counted as occupied in calculateUnitRecruit, so
					// the free space computed there still holds.
					prevTrainingCount = this.updateTraining(ground, prevUnits, time, ((object) (false) ));
					if (( prevTrainingCount > 0 )) {
						// When nothing is left in training, updateTraining has already set the
						// ground to idle and the old window adds no time.
						prevRemaining = ( prevEndTime - time );
					}
				}
				
				object stateData = default(object);
				
				// The training window runs from time to time + duration, plus the time left for
				// units still in training. updateTraining later derives progress from this window.
				double endTime = ( ( time + global::haxe.lang.Runtime.getField_f(recruit, "duration", 344854356, true) ) + prevRemaining );
				// This replaces the whole state with a window starting now. For example, a
				// previous end of 100 at time 35 leaves 65, and 3 new units at 10 each add 30,
				// giving an endTime of 35 + 30 + 65 = 130.
				stateData = new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"training"}, new int[]{99632527, 790726024}, new double[]{time, endTime});
				this.mapStorage.setMapItemState(ground, stateData);
				object cost = global::haxe.lang.Runtime.getField(recruit, "cost", 1103412813, true);
				// Only the Change branch sets refund; it stays null in the other branches, and the
				// payout at the end is skipped.
				object refund = default(object);
				
				global::evtedor.modules._UnitsModule.RecruitType type = ((global::evtedor.modules._UnitsModule.RecruitType) (global::haxe.lang.Runtime.getField(recruit, "type", 1292432058, true)) );
				switch (type._hx_index) {
					case 0:
					{
						int newCount = ((int) (global::haxe.lang.Runtime.getField_f(recruit, "count", 1248019663, true)) );
						// A new squad starts with count 0 and all bought units in trainingCount,
						// which updateTraining and finishTraining require to be present.
						this.storage._set(new global::haxe.root.Array(new object[]{"self", "squads", global::haxe.root.Std.@string(((object) (groundId) )), "units"}), new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{unitDefId}, new int[]{423710805, 1248019663}, new double[]{((double) (newCount) ), 0d}));
						break;
					}
					
					
					// Refill keeps the existing finished units and sets trainingCount to the newly
					// bought count plus the units still in training.
					case 1:
					{
						// Only trainingCount is written, so the banked count and the defId stay as
						// they are.
						this.storage._set(new global::haxe.root.Array(new object[]{"self", "squads", global::haxe.root.Std.@string(((object) (groundId) )), "units", "trainingCount"}), ((object) (( global::haxe.lang.Runtime.getField_f(recruit, "count", 1248019663, true) + ((double) (prevTrainingCount) ) )) ));
						break;
					}
					
					
					case 2:
					{
						// The new cost is reduced by the value of the replaced units, and refund
						// becomes that value minus the full new cost, so the two amounts are
						// computed as opposite differences of the same pair.
						refund = ( ((object) (type) ) as global::evtedor.modules._UnitsModule.RecruitType_Change ).refund;
						cost = global::evtedor.ResourceTools.sub(cost, refund);
						refund = global::evtedor.ResourceTools.sub(refund, global::haxe.lang.Runtime.getField(recruit, "cost", 1103412813, true));
						int newCount = ((int) (global::haxe.lang.Runtime.getField_f(recruit, "count", 1248019663, true)) );
						// The old squad is replaced entirely: the old def and its count are
						// dropped and the new units all start in training.
						this.storage._set(new global::haxe.root.Array(new object[]{"self", "squads", global::haxe.root.Std.@string(((object) (groundId) )), "units"}), new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{unitDefId}, new int[]{423710805, 1248019663}, new double[]{((double) (newCount) ), 0d}));
						break;
					}
					
				}
				
				
				// The instant mode decides how payment and completion happen, after the squad and
				// state have already been written.
				switch (instant._hx_index) {
					case 0:
					{
						// Index 0 charges the resource cost and leaves the ground training until
						// its window runs out.
						this.player.spendResources(cost, global::evtedor.ResourceChangeReason.UnitRecruitStart(((string) (unitDefId) )), ((object) (spendReal) ), null);
						break;
					}
					
					
					case 1:
					{
						// Index 1 completes training at once and charges only the real
						// instantCost, never spending real currency in place of missing resources.
						this.finishTraining(groundId, time);
						this.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) ((int) (global::haxe.lang.Runtime.getField_f(recruit, "instantCost", 1552172494, true)) ))), global::evtedor.ResourceChangeReason.UnitRecruitInstant(((string) (unitDefId) )), ((object) (false) ), null);
						break;
					}
					
					
					case 2:
					{
						// Index 2 charges the normal cost, passing spendReal through, then
						// completes training at once.
						this.player.spendResources(cost, global::evtedor.ResourceChangeReason.UnitRecruitStart(((string) (unitDefId) )), ((object) (spendReal) ), null);
						this.finishTraining(groundId, time);
						break;
					}
					
				}
				
				
				// Refunds are credited after the charge, under the same UnitRecruitStart reason.
				if (refund != null) {
					this.player.addResources(refund, global::evtedor.ResourceChangeReason.UnitRecruitStart(((string) (unitDefId) )));
				}
			}
		}
		
		
		/// <summary>
		/// Refills every idle ground whose squad is below capacity, going through the squads in
		/// orderedKeys order. A failure midway throws and leaves the earlier squads already
		/// recruited and paid for.
		/// </summary>
		public virtual void recruitUnitsToAllSquads(bool spendReal, global::evtedor.modules.InstantType instant, double time) {
			unchecked {
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object squads = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null );
				// Having no squads at all is treated as an error here, not as nothing to do.
				if (squads == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:174: characters 22-53)");
				}
				
				int _g = 0;
				// Keys are taken before the loop, so squads that recruitUnits writes during the
				// loop do not change which keys are visited.
				global::haxe.root.Array id = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
				
				while (( _g < id.length )) {
					string squadId = global::haxe.lang.Runtime.toString(id.__get(_g));
					_g = ( _g + 1 );
					object map = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
					object items = ( (map != null) ? global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null );
					object param = ( (items != null) ? global::haxe.root.Reflect.@field(items, squadId) : null );
					// Every squad key must have a matching map item, otherwise the whole call
					// throws.
					if (param == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:176: characters 26-64)");
					}
					
					object ground = global::evtedor.CastTools.to_TrainingGround(param);
					// Grounds that are training are skipped, so this never merges windows the way
					// a direct refill on a training ground does.
					if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "stateId", 912399436, true)) == "idle") {
						// Unlike calculateUnitCapacity, the capacity table here comes from the
						// ground's own defId.
						object param1 = this.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(ground, "defId", 1461859584, true))}));
						if (param1 == null) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:180: characters 29-68)");
						}
						
						object groundDef = global::evtedor.CastTools.to_TrainingGroundDef(param1);
						object units = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(squads, squadId), "units", 652700015, true);
						if (units == null) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:181: characters 25-53)");
						}
						
						object unitDef = this.defs._get(new global::haxe.root.Array(new object[]{"units", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(units, "defId", 1461859584, true))}));
						if (unitDef == null) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:182: characters 27-62)");
						}
						
						int maxCount = ((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(groundDef, "levels", 609205871, true))).__get(((int) (global::haxe.lang.Runtime.getField_f(ground, "level", 1919096196, true)) )), "capacity", 1136329018, true)) );
						global::evtedor.modules.perks.PerksQueries perksQueries = this.perks;
						maxCount += ( (int) (new global::evtedor.modules.perks.SelfPerkProvider(perksQueries.storage, perksQueries.defs, perksQueries.idsProvider).getValue(global::evtedor._ReservedPerkEffectId.ReservedPerkEffectId_Impl_.toPerkEffectId(((string) ("TrainingGroundCapacity"))))) );
						// Only finished units are compared with capacity; trainingCount is not
						// counted, which is consistent with the ground being idle.
						if (( ((int) (global::haxe.lang.Runtime.getField_f(units, "count", 1248019663, true)) ) < ((int) (( ((double) (maxCount) ) / ((double) ((int) (global::haxe.lang.Runtime.getField_f(unitDef, "requiredSpace", 975901415, true)) )) )) ) )) {
							// The squad key is parsed back to an int, and the squad's current
							// defId is passed in, so each call becomes a Refill.
							this.recruitUnits(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(squadId)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(units, "defId", 1461859584, true)), spendReal, instant, time);
						}
					}
					
				}
			}
		}
		
		
		/// <summary>
		/// Brings one training ground up to date at time. It refuses to run on a map that is not
		/// the player's primary owned map, and throws if the ground is not training or has no
		/// squad.
		/// </summary>
		public virtual void updateUnits(int groundId, double time) {
			unchecked {
				if (!this.mapStorage.queries.isPrimaryOwnedMap()) {
					throw global::haxe.lang.HaxeException.wrap(((string) ("Нельзя обновлять отряды на несвоей карте") ));
				}
				
				object map = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
				object items = ( (map != null) ? global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null );
				object param = ( (items != null) ? global::haxe.root.Reflect.@field(items, global::haxe.root.Std.@string(((object) (groundId) ))) : null );
				if (param == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:196: characters 22-61)");
				}
				
				object ground = global::evtedor.CastTools.to_TrainingGround(param);
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "stateId", 912399436, true)) != "training") {
					throw global::haxe.lang.HaxeException.wrap(((string) ("updateUnits Плац должен быть в состоянии тренировки") ));
				}
				
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object squads = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null );
				object squad = ( (squads != null) ? global::haxe.root.Reflect.@field(squads, global::haxe.root.Std.@string(((object) (groundId) ))) : null );
				object units = ( (squad != null) ? global::haxe.lang.Runtime.getField(squad, "units", 652700015, true) : null );
				if (units == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:200: characters 21-68)");
				}
				
				// abort is passed as null, which updateTraining treats as false, so unfinished
				// units stay in training.
				this.updateTraining(ground, units, time, null);
			}
		}
		
		
		/// <summary>
		/// Finishes one ground's training early. None and a ground that is not training both return
		/// quietly, while a missing ground, squad or unit def throws.
		/// </summary>
		public virtual void speedUpTraining(int groundId, double time, global::evtedor.modules.InstantType speedupType) {
			unchecked {
				if (((object) (speedupType) ) == ((object) (global::evtedor.modules.InstantType.None) )) {
					return;
				}
				
				object map = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
				object items = ( (map != null) ? global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null );
				object param = ( (items != null) ? global::haxe.root.Reflect.@field(items, global::haxe.root.Std.@string(((object) (groundId) ))) : null );
				if (param == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:207: characters 22-61)");
				}
				
				object ground = global::evtedor.CastTools.to_TrainingGround(param);
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "stateId", 912399436, true)) != "training") {
					return;
				}
				
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object squads = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null );
				object squad = ( (squads != null) ? global::haxe.root.Reflect.@field(squads, global::haxe.root.Std.@string(((object) (groundId) ))) : null );
				object units = ( (squad != null) ? global::haxe.lang.Runtime.getField(squad, "units", 652700015, true) : null );
				if (units == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:211: characters 21-68)");
				}
				
				object unitDef = this.defs._get(new global::haxe.root.Array(new object[]{"units", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(units, "defId", 1461859584, true))}));
				if (unitDef == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:212: characters 23-58)");
				}
				
				// The level used for pricing comes from self.units.<defId>.level and defaults to 0
				// when that entry is missing, not from research.getUnitLevel.
				int level = 0;
				
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object unitStorageData = ( (selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "units", 652700015, true) : null );
				object unitStorageItem = ( (unitStorageData != null) ? global::haxe.root.Reflect.@field(unitStorageData, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(units, "defId", 1461859584, true))) : null );
				if (unitStorageItem != null) {
					level = ((int) (global::haxe.lang.Runtime.getField_f(unitStorageItem, "level", 1919096196, true)) );
				}
				
				// Banks the finished units first, so the speedup is priced only for the units
				// still in training.
				int trainingCount = this.updateTraining(ground, units, time, ((object) (false) ));
				
				if (((object) (speedupType) ) == ((object) (global::evtedor.modules.InstantType.ForReal) )) {
					// The charge is the exchange price of the time left, with endTime - time
					// truncated to whole units, measured against trainDuration times the remaining
					// count.
					int speedupCost = this.resourceExchange.exchangeTime(((int) (( global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "endTime", 790726024, true) - time )) ), ( global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true))).__get(level), "trainDuration", 658794300, true) * ((double) (trainingCount) ) ), ((string) ("recruiting") ));
					global::evtedor.ResourceChangeReason reason = global::evtedor.ResourceChangeReason.UnitRecruitSpeedup(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(units, "defId", 1461859584, true)));
					this.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (speedupCost) )), reason, ((object) (false) ), null);
				}
				
				// The state is checked again because updateTraining switches the ground to idle
				// when nothing remains, and finishTraining throws on a ground that is not
				// training.
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "stateId", 912399436, true)) == "training") {
					this.finishTraining(groundId, time);
				}
			}
		}
		
		
		/// <summary>
		/// Completes training at once: all of trainingCount is added to count, trainingCount is
		/// deleted, and the ground goes idle with startTime set to time. It charges nothing, so the
		/// caller must handle payment.
		/// </summary>
		public virtual void finishTraining(int groundId, double time) {
			unchecked {
				object map = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
				object items = ( (map != null) ? global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null );
				object param = ( (items != null) ? global::haxe.root.Reflect.@field(items, global::haxe.root.Std.@string(((object) (groundId) ))) : null );
				if (param == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:226: characters 22-61)");
				}
				
				object ground = global::evtedor.CastTools.to_TrainingGround(param);
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "stateId", 912399436, true)) != "training") {
					throw global::haxe.lang.HaxeException.wrap(((string) ("finishTraining Плац должен быть в состоянии тренировки") ));
				}
				
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object squads = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null );
				object squad = ( (squads != null) ? global::haxe.root.Reflect.@field(squads, global::haxe.root.Std.@string(((object) (groundId) ))) : null );
				object units = ( (squad != null) ? global::haxe.lang.Runtime.getField(squad, "units", 652700015, true) : null );
				if (units == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:230: characters 21-68)");
				}
				
				int count = ((int) (global::haxe.lang.Runtime.getField_f(units, "count", 1248019663, true)) );
				object trainingCountValue = global::haxe.lang.Runtime.getField(units, "trainingCount", 423710805, true);
				// A training ground without trainingCount throws before any write, so count is
				// never changed halfway.
				if (trainingCountValue == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:232: characters 38-64)");
				}
				
				int trainingCount = global::haxe.lang.Runtime.toInt(trainingCountValue);
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "squads", global::haxe.root.Std.@string(((object) (groundId) )), "units", "count"}), ((object) (( count + trainingCount )) ));
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "squads", global::haxe.root.Std.@string(((object) (groundId) )), "units", "trainingCount"}));
				// The idle state uses endTime 0, the same shape that updateTraining writes.
				this.mapStorage.setMapItemState(ground, new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{time, 0d}));
			}
		}
		
		
		/// <summary>
		/// Cancels training on a ground. Finished units are kept, and the unfinished ones are
		/// refunded at buyCost for the current researched level. For example, 10 units 40% of the
		/// way through keep 4 and refund 6 times buyCost.
		/// </summary>
		public virtual void abortTraining(int groundId, double time) {
			unchecked {
				object map = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
				object items = ( (map != null) ? global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null );
				object param = ( (items != null) ? global::haxe.root.Reflect.@field(items, global::haxe.root.Std.@string(((object) (groundId) ))) : null );
				if (param == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:245: characters 22-61)");
				}
				
				object ground = global::evtedor.CastTools.to_TrainingGround(param);
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "stateId", 912399436, true)) != "training") {
					throw global::haxe.lang.HaxeException.wrap(((string) ("abortTraining Плац должен быть в состоянии тренировки") ));
				}
				
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object squads = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null );
				object squad = ( (squads != null) ? global::haxe.root.Reflect.@field(squads, global::haxe.root.Std.@string(((object) (groundId) ))) : null );
				object units = ( (squad != null) ? global::haxe.lang.Runtime.getField(squad, "units", 652700015, true) : null );
				if (units == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:249: characters 21-68)");
				}
				
				// With abort set, updateTraining always makes the ground idle and drops
				// trainingCount, and it returns the unfinished units instead of keeping them.
				int trainingCount = this.updateTraining(ground, units, time, ((object) (true) ));
				
				if (( trainingCount > 0 )) {
					object unitDef = this.defs._get(new global::haxe.root.Array(new object[]{"units", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(units, "defId", 1461859584, true))}));
					if (unitDef == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:252: characters 27-62)");
					}
					
					// The refund uses the level researched now, which can differ from the level
					// the units were bought at.
					object unitBuyCost = global::evtedor.ResourceTools.mul(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true))).__get(this.research.getUnitLevel(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(units, "defId", 1461859584, true)))), "buyCost", 185780403, true), trainingCount);
					this.player.addResources(unitBuyCost, global::evtedor.ResourceChangeReason.UnitRecruitAbort(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(units, "defId", 1461859584, true))));
				}
			}
		}
		
		
		/// <summary>
		/// Adds the units finished by time to count and returns how many are still unfinished.
		/// Without abort the remainder keeps training and startTime moves forward; with abort, or
		/// when nothing remains, the ground goes idle. The caller must make sure the ground is
		/// training and that units carries trainingCount.
		/// </summary>
		public virtual int updateTraining(object ground, object units, double time, object abort) {
			unchecked {
				// Progress is measured from the stored startTime, which earlier calls move
				// forward, so repeated calls never count the same unit twice.
				double timeOffset = ( time - global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "startTime", 99632527, true) );
				double duration = ( global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "endTime", 790726024, true) - global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "startTime", 99632527, true) );
				
				object trainingCountValue = global::haxe.lang.Runtime.getField(units, "trainingCount", 423710805, true);
				if (trainingCountValue == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:262: characters 29-55)");
				}
				
				int trainingCount = global::haxe.lang.Runtime.toInt(trainingCountValue);
				// Once the window has passed, every unit counts as finished.
				int count = trainingCount;
				
				// Finished units are floored: 10 units with 35 of 100 elapsed gives 3.
				if (( timeOffset < duration )) {
					count = ( (int) (( ((double) (trainingCount) ) * ( timeOffset / duration ) )) );
				}
				
				// Each unit takes an equal slice of the window, for example 100 / 10 = 10 per
				// unit.
				double sliceDuration = ( ((double) (duration) ) / ((double) (trainingCount)) );
				trainingCount = ( ((int) (trainingCount) ) - ((int) (count) ) );
				
				string groundKey = global::haxe.root.Std.@string(((object) ((int) (global::haxe.lang.Runtime.getField_f(ground, "itemId", 151629774, true)) )));
				// The finished units are added to the count read from units, not to a value kept
				// by the caller.
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "squads", groundKey, "units", "count"}), ((object) (( ((int) (global::haxe.lang.Runtime.getField_f(units, "count", 1248019663, true)) ) + count )) ));
				if (( ! (( (abort == null) ? false : global::haxe.lang.Runtime.toBool(abort) )) && ( trainingCount > 0 ) )) {
					this.storage._set(new global::haxe.root.Array(new object[]{"self", "squads", groundKey, "units", "trainingCount"}), ((object) (trainingCount) ));
					// The window is shrunk to fit the units left: with 7 left and slices of 10,
					// startTime becomes 100 - 70 = 30. A later call at 50 then finds (int)(7 * 20
					// / 70) = 2 done.
					double startTime = ( global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "endTime", 790726024, true) - ((double) ((int) (( trainingCount * sliceDuration )) )) );
					this.storage._set(new global::haxe.root.Array(new object[]{"map", "items", groundKey, "state", "startTime"}), ((object) (startTime) ));
				}
				else {
					// Abort and full completion both end here, with the same idle state that
					// finishTraining writes.
					this.mapStorage.setMapItemState(ground, new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{time, 0d}));
					this.storage._delete(new global::haxe.root.Array(new object[]{"self", "squads", groundKey, "units", "trainingCount"}));
				}
				
				// The return value is the unfinished remainder; on abort these units have been
				// removed from the squad.
				return trainingCount;
			}
		}
		
		
		/// <summary>
		/// Brings every training ground up to date at time, on the primary owned map only. Having
		/// no squads is a no-op, but a squad key with no map item throws.
		/// </summary>
		public virtual void updateAllSquads(double time) {
			unchecked {
				if (!this.mapStorage.queries.isPrimaryOwnedMap()) {
					throw global::haxe.lang.HaxeException.wrap(((string) ("Нельзя обновлять отряды на несвоей карте") ));
				}
				
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object squads1 = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null );
				if ((squads1 != null)) {
					object squads2 = squads1;
					int _g = 0;
					global::haxe.root.Array id = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads2);
					
					while (( _g < id.length )) {
						string squadId = global::haxe.lang.Runtime.toString(id.__get(_g));
						_g = ( _g + 1 );
						object map = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
						object items = ( (map != null) ? global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null );
						object param = ( (items != null) ? global::haxe.root.Reflect.@field(items, squadId) : null );
						if (param == null) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:295: characters 30-69)");
						}
						
						object ground = global::evtedor.CastTools.to_TrainingGround(param);
						// Idle grounds are skipped, so trainingCount is only read where training
						// is running.
						if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(ground, "state", 67859985, true), "stateId", 912399436, true)) == "training") {
							object param1 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(squads2, squadId), "units", 652700015, true);
							if (param1 == null) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:297: characters 44-73)");
							}
							
							this.updateTraining(ground, param1, time, null);
						}
						
					}
					
				}
			}
		}
		
		
		/// <summary>
		/// Returns the id of the visible unit def with the smallest requiredSpace, or null when
		/// there are none. A def counts as visible when hidden is missing or false. Ties keep the
		/// first key in orderedKeys order because the comparison is strict.
		/// </summary>
		public virtual string getUnitDefIdWithMinRequiredSpace() {
			unchecked {
				object defs = this.defs._get(new global::haxe.root.Array(new object[]{"units"}));
				object minRequired = default(object);
				string minId = null;
				int _g = 0;
				global::haxe.root.Array id = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(defs);
				
				while (( _g < id.length )) {
					string id1 = global::haxe.lang.Runtime.toString(id.__get(_g));
					_g = ( _g + 1 );
					bool isHidden = false;
					// The hidden flag is read only when present, so a def without it counts as
					// visible.
					if (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(defs, id1), "hidden", 1284898666, true) != null) {
						object hidden = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(defs, id1), "hidden", 1284898666, true);
						if (hidden == null) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/UnitsModule.hx:307: characters 49-75)");
						}
						
						isHidden = global::haxe.lang.Runtime.toBool(hidden);
					}
					
					if (!isHidden) {
						int requiredSpace = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.@field(defs, id1), "requiredSpace", 975901415, true)) );
						// The first visible def always sets the minimum, and later ones replace it
						// only with a strictly smaller value: spaces 3, 1, 1 pick the second def.
						if (( (minRequired == null) || ( requiredSpace < global::haxe.lang.Runtime.toInt(minRequired) ) )) {
							minRequired = requiredSpace;
							minId = id1;
						}
					}
					
				}
				
				return minId;
			}
		}
		
		
		/// <summary>
		/// Sets one of the seven collaborator fields by its name hash and returns the value; any
		/// other hash is passed to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1387911441:
					{
						this.resourceExchange = ((global::evtedor.modules.ResourceExchangeModule) (@value) );
						return @value;
					}
					
					
					case 1130777435:
					{
						this.research = ((global::evtedor.modules.research.ResearchQueries) (@value) );
						return @value;
					}
					
					
					case 1073374149:
					{
						this.perks = ((global::evtedor.modules.perks.PerksQueries) (@value) );
						return @value;
					}
					
					
					case 934865761:
					{
						this.player = ((global::evtedor.modules.PlayerModule) (@value) );
						return @value;
					}
					
					
					case 1698285567:
					{
						this.mapStorage = ((global::evtedor.StateMapStorage) (@value) );
						return @value;
					}
					
					
					case 1114002190:
					{
						this.defs = ((global::evtedor.core.DefStorage) (@value) );
						return @value;
					}
					
					
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (@value) );
						return @value;
					}
					
					
					default:
					{
						return base.__hx_setField(field, hash, @value, handleProperties);
					}
					
				}
			}
		}
		
		
		/// <summary>
		/// Returns a collaborator field, or for a method's hash a new closure bound to this
		/// instance; unknown hashes go to the base class with the same error and check flags.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1387911441:
					{
						return this.resourceExchange;
					}
					
					
					case 1130777435:
					{
						return this.research;
					}
					
					
					case 1073374149:
					{
						return this.perks;
					}
					
					
					case 934865761:
					{
						return this.player;
					}
					
					
					case 1698285567:
					{
						return this.mapStorage;
					}
					
					
					case 1114002190:
					{
						return this.defs;
					}
					
					
					case 1151917883:
					{
						return this.storage;
					}
					
					
					case 1372559265:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getUnitDefIdWithMinRequiredSpace", 1372559265)) );
					}
					
					
					case 1994408241:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "updateAllSquads", 1994408241)) );
					}
					
					
					case 726333763:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "updateTraining", 726333763)) );
					}
					
					
					case 507370:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "abortTraining", 507370)) );
					}
					
					
					case 735513997:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "finishTraining", 735513997)) );
					}
					
					
					case 1466000892:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "speedUpTraining", 1466000892)) );
					}
					
					
					case 209703590:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "updateUnits", 209703590)) );
					}
					
					
					case 518335022:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "recruitUnitsToAllSquads", 518335022)) );
					}
					
					
					case 958582993:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "recruitUnits", 958582993)) );
					}
					
					
					case 1978432980:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "calculateUnitRecruit", 1978432980)) );
					}
					
					
					case 363138660:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "calculateUnitCapacity", 363138660)) );
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}
		
		
		/// <summary>
		/// Calls a method by hash, converting each dynamic argument to the parameter type. Methods
		/// with results return them directly.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1372559265:
					{
						return this.getUnitDefIdWithMinRequiredSpace();
					}
					
					
					case 1994408241:
					{
						this.updateAllSquads(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						// Void methods break out of the switch and fall through to return null.
						break;
					}
					
					
					case 726333763:
					{
						return this.updateTraining(dynargs[0], dynargs[1], global::haxe.lang.Runtime.toDouble(dynargs[2]), dynargs[3]);
					}
					
					
					case 507370:
					{
						this.abortTraining(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
					
					
					case 735513997:
					{
						this.finishTraining(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
					
					
					case 1466000892:
					{
						this.speedUpTraining(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), ((global::evtedor.modules.InstantType) (dynargs[2]) ));
						break;
					}
					
					
					case 209703590:
					{
						this.updateUnits(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
					
					
					case 518335022:
					{
						this.recruitUnitsToAllSquads(global::haxe.lang.Runtime.toBool(dynargs[0]), ((global::evtedor.modules.InstantType) (dynargs[1]) ), global::haxe.lang.Runtime.toDouble(dynargs[2]));
						break;
					}
					
					
					case 958582993:
					{
						this.recruitUnits(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]), ((global::evtedor.modules.InstantType) (dynargs[3]) ), global::haxe.lang.Runtime.toDouble(dynargs[4]));
						break;
					}
					
					
					case 1978432980:
					{
						return this.calculateUnitRecruit(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]));
					}
					
					
					case 363138660:
					{
						return this.calculateUnitCapacity(global::haxe.lang.Runtime.toInt(dynargs[0]), dynargs[1]);
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				return null;
			}
		}
		
		
		/// <summary>
		/// Lists only the seven field names, not the methods, and then appends the base class's
		/// fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("resourceExchange");
			baseArr.push("research");
			baseArr.push("perks");
			baseArr.push("player");
			baseArr.push("mapStorage");
			baseArr.push("defs");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
	}
}
