/*
 * Starts tutorial stages in response to game events. The constructor adds closures for
 * onHeroChanged and tryStartClanWarTutor1 to hero and clan lists reached through the context. The
 * IMapChangeListener methods react to map items leaving the building state or changing level. Each
 * handler reads definitions through context.defs and the player's saved record under the self
 * entry of context.storage.data, tests a condition, and calls
 * context.modules.tutorial.setTutorStage with atBottomOfQueue when the condition holds. The __hx_
 * overrides let the haxe runtime get, set and invoke members by name hash, and the only stored
 * state is context.
 */
using System;
using global::haxe.root;
using global::haxe.lang;
namespace evtedor.modules.tutorial{
	public class TutorialListener : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, IMapChangeListener {
		
		/// <summary>
		/// Leaves context unset and subscribes to nothing, so context must be assigned, for example
		/// through __hx_setField, before any handler runs, since every handler dereferences it.
		/// </summary>
		public TutorialListener(global::haxe.lang.EmptyObject empty){
		}
		
		
		public TutorialListener(global::evtedor.Context ctx){
			global::evtedor.modules.tutorial.TutorialListener.__hx_ctor_evtedor_modules_tutorial_TutorialListener(this, ctx);
		}
		
		
		/// <summary>
		/// context is assigned first because the next three lines reach the modules through it.
		/// onHeroChanged is added to two lists, so it runs for both hero additions and fuse
		/// changes. Each closure carries a method name and hash that __hx_invokeField matches when
		/// the closure is called.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_tutorial_TutorialListener(global::evtedor.modules.tutorial.TutorialListener __hx_this, global::evtedor.Context ctx){
			__hx_this.context = ctx;
			__hx_this.context.modules.heroes.heroAdded.push(new global::haxe.lang.Closure(__hx_this, "onHeroChanged", 1898254651));
			__hx_this.context.modules.heroFuse.heroFuseChanged.push(new global::haxe.lang.Closure(__hx_this, "onHeroChanged", 1898254651));
			__hx_this.context.modules.clan.clanHeroBoostConsumableAdded.push(new global::haxe.lang.Closure(__hx_this, "tryStartClanWarTutor1", 1717569190));
		}
		
		
		/// <summary>
		/// Sole instance state; every definition, storage and module lookup in the class goes
		/// through it.
		/// </summary>
		public  global::evtedor.Context context;
		
		/// <summary>
		/// Starts clanWar1 when the consumable is one the clanwarblueprint craft blueprint requires
		/// and the amount passed in reaches the required count. For example, with
		/// requiredConsumables {x: 3}, amount 2 does nothing and amount 3 starts the stage; an id
		/// that is not a key does nothing. A missing blueprint definition throws.
		/// </summary>
		public virtual   void tryStartClanWarTutor1(string consumableId, int amount){
			object blueprint = this.context.defs._get(new global::haxe.root.Array(new object[]{"craftBlueprints", "clanwarblueprint"}));
			if (( blueprint == default(object) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialListener.hx:26: characters 28-89)");
			}
			
			// hasField is tested first, so the required count is converted only for ids that are
			// present in requiredConsumables.
			if (( global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(blueprint, "requiredConsumables", 2031107921, true), consumableId) && (amount >= global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(blueprint, "requiredConsumables", 2031107921, true), consumableId))) )) {
				this.context.modules.tutorial.setTutorStage("clanWar1", global::evtedor.modules.TutorialPriority.atBottomOfQueue);
			}
			
		}
		
		
		/// <summary>
		/// Acts only for heroes whose fusion level grants at least one skill slot, and then only if
		/// the player's bucks resource limit (not the current balance) can cover a skill slot. For
		/// example, with a limit of 100 and a slot cost of 150 it returns without starting; with a
		/// limit of 150 it starts skills0.
		/// </summary>
		public virtual   void onHeroChanged(object hero){
			if ((this.getHeroSlotsCount(((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) )) > 0)) {
				object selfInfo = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				// Missing self or resourceLimits entries propagate as null and end in the throw
				// below, so a hero with slots and no bucks limit raises an exception instead of
				// being skipped.
				object resourceLimits = ( ( selfInfo != null ) ) ? ( global::haxe.lang.Runtime.getField(selfInfo, "resourceLimits", 404853830, true) ) : null;
				object bucks = ( ( resourceLimits != null ) ) ? ( global::haxe.root.Reflect.field(resourceLimits, "bucks") ) : null;
				int bucksLimit = default(int);
				if (( bucks != default(object) )) {
					bucksLimit = global::haxe.lang.Runtime.toInt(bucks);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialListener.hx:33: characters 30-103)");
				}
				
				// The comparison is strict, so a limit exactly equal to the cost still starts the
				// tutorial.
				if ((bucksLimit < global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(this.context.defs._get(new global::haxe.root.Array(new object[]{"skillSlotsSettings", "skillSlotCost"})), "bucks")))) {
					return ;
				}
				
				this.context.modules.tutorial.setTutorStage("skills0", global::evtedor.modules.TutorialPriority.atBottomOfQueue);
			}
			
		}
		
		
		/// <summary>
		/// Uses the fusion counter as a zero-based index into the heroFuses definition array. For
		/// example, counter 2 reads the third entry's skillSlots.
		/// </summary>
		public virtual   int getHeroSlotsCount(int heroFusionCounter){
			return ((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroFuses"}))) ).__get(heroFusionCounter), "skillSlots", 1302228324, true)) );
		}
		
		
		/// <summary>
		/// No tutorial reacts to items being added; the body is empty.
		/// </summary>
		public virtual   void itemAdded(object item){
		}
		
		
		/// <summary>
		/// No tutorial reacts to items being removed; the body is empty.
		/// </summary>
		public virtual   void itemRemoved(object item){
		}
		
		
		/// <summary>
		/// Reacts only when the previous state was building, that is, when an item has just left
		/// that state. The item's type name comes from defTypeRegistry under the key "MapItemDef."
		/// plus its defId. For example, defId forge gives the key MapItemDef.forge, and only the
		/// MercenaryCenterDef and WorkshopDef types lead anywhere.
		/// </summary>
		public virtual   void itemStateChanged(object item, object oldState){
			if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(oldState, "stateId", 912399436, true)) == "building")) {
				if ((global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))))) == "MercenaryCenterDef")) {
					// The cast result goes to a method that null-checks it before starting
					// anything.
					this.tryStartBoostTutor(global::evtedor.CastTools.as_MercenaryCenter(item));
				}
				else {
					if ((global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))))) == "WorkshopDef")) {
						this.tryStartCraftTutor(global::evtedor.CastTools.as_Workshop(item));
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Level changes on any map other than the primary owned one are ignored. All three
		/// handlers run for every item, and each filters by item type itself. This order is the
		/// order in which their stages are requested from the tutorial module.
		/// </summary>
		public virtual   void itemLevelChanged(object item, int oldLevel){
			if ((!(this.context.modules.map.isPrimaryOwnedMap()))) {
				return ;
			}
			
			this.handleAbilityAppearing(item);
			this.handleHeroplaceAppearing(item);
			this.handeClansAppearing(item);
		}
		
		
		/// <summary>
		/// For a command post, looks up the ability unlocked at the item's new level, indexed by
		/// level in the definition's levels array. It tries that ability's tutorial when the player
		/// has no action record for it or the record's level is below 1. For example, a record at
		/// level 0 triggers the tutorial and one at level 1 does not.
		/// </summary>
		public virtual   void handleAbilityAppearing(object item){
			// Alias of this, used for the storage reads below.
			global::evtedor.modules.tutorial.TutorialListener me = this;
			if ((global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))))) == "CommandPostDef")) {
				object commandPostDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
				if (( commandPostDef == default(object) )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialListener.hx:73: characters 19-64)");
				}
				
				string ability = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::evtedor.CastTools.as_CommandPostDef(commandPostDef), "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "ability", 761356714, true));
				// Levels that unlock no ability have a null entry here and are skipped.
				if (( ability != default(string) )) {
					bool shouldStart = default(bool);
					object selfInfo = global::haxe.lang.Runtime.getField(me.context.storage.data, "self", 1280347020, true);
					object actions = ( ( selfInfo != null ) ) ? ( global::haxe.lang.Runtime.getField(selfInfo, "actions", 1731068925, true) ) : null;
					object action = ( ( actions != null ) ) ? ( global::haxe.root.Reflect.field(actions, ability) ) : null;
					if (( action != default(object) )) {
						// Reads the same path again to obtain a non-null knownAction for the level
						// test.
						object selfInfo1 = global::haxe.lang.Runtime.getField(me.context.storage.data, "self", 1280347020, true);
						object actions1 = ( ( selfInfo1 != null ) ) ? ( global::haxe.lang.Runtime.getField(selfInfo1, "actions", 1731068925, true) ) : null;
						object action1 = ( ( actions1 != null ) ) ? ( global::haxe.root.Reflect.field(actions1, ability) ) : null;
						object knownAction = default(object);
						if (( action1 != default(object) )) {
							knownAction = action1;
						}
						else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialListener.hx:76: characters 73-122)");
						}
						
						shouldStart = (((int) (global::haxe.lang.Runtime.getField_f(knownAction, "level", 1919096196, true)) ) < 1);
					}
					else {
						// An action with no saved record is treated as not yet learned.
						shouldStart = true;
					}
					
					if (shouldStart) {
						me.tryStartAbilityTutor(ability);
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Besides queueing boost0, it registers boostReminder0 with the tutorial module as a
		/// session listener. A null argument does nothing.
		/// </summary>
		public virtual   void tryStartBoostTutor(object mercenaryCenter){
			if (( mercenaryCenter != null )) {
				this.context.modules.tutorial.setTutorStage("boost0", global::evtedor.modules.TutorialPriority.atBottomOfQueue);
				this.context.modules.tutorial.addSessionListener("boostReminder0");
			}
			
		}
		
		
		/// <summary>
		/// Queues craft0 when the item is non-null; the parameter is whatever itemStateChanged
		/// passed for a WorkshopDef item.
		/// </summary>
		public virtual   void tryStartCraftTutor(object mercenaryCenter){
			if (( mercenaryCenter != null )) {
				this.context.modules.tutorial.setTutorStage("craft0", global::evtedor.modules.TutorialPriority.atBottomOfQueue);
			}
			
		}
		
		
		/// <summary>
		/// Scans ReservedTutorId.actionTutors in list order, skips stages marked done in
		/// tutorialStagesDone (a missing entry counts as not done), and starts the first remaining
		/// tutorial whose args begin with an action field equal to actionId. For example, with list
		/// [a, b], a done and b's args {action: heal}, calling with heal starts b. At most one
		/// stage starts per call.
		/// </summary>
		public virtual   void tryStartAbilityTutor(string actionId){
			{
				int index = 0;
				global::haxe.root.Array tutorIds = global::evtedor.ReservedTutorId.actionTutors;
				while (( index < tutorIds.length )) {
					string tutorId = global::haxe.lang.Runtime.toString(tutorIds.__get(index));
					index++;
					// The done flag is read from storage reached through the tutorial module's own
					// context.
					object selfInfo = global::haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);
					object stagesDone = ( ( selfInfo != null ) ) ? ( global::haxe.lang.Runtime.getField(selfInfo, "tutorialStagesDone", 961821781, true) ) : null;
					object stageDone = ( ( stagesDone != null ) ) ? ( global::haxe.root.Reflect.field(stagesDone, tutorId) ) : null;
					bool done = default(bool);
					if (( stageDone != default(object) )) {
						done = global::haxe.lang.Runtime.toBool(stageDone);
					}
					else {
						done = false;
					}
					
					if ((!(done))) {
						// Every listed id that is not done must have a tutorial definition, or the
						// scan throws.
						object tutor = this.context.defs._get(new global::haxe.root.Array(new object[]{"tutorial", tutorId}));
						if (( tutor == default(object) )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialListener.hx:99: characters 28-70)");
						}
						
						object args = global::haxe.lang.Runtime.getField(tutor, "args", 1081380189, true);
						bool matches = default(bool);
						if (( args != default(object) )) {
							global::haxe.root.Array argNames = global::haxe.root.Reflect.fields(args);
							// Only the first name returned by Reflect.fields is compared, so a
							// tutorial whose args list another field first does not match.
							matches = ( ( global::haxe.lang.Runtime.toString(argNames.__get(0)) == "action" ) && ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(args, "action", 373701558, true)) == actionId ) );
						}
						else {
							matches = false;
						}
						
						if (matches) {
							this.context.modules.tutorial.setTutorStage(tutorId, global::evtedor.modules.TutorialPriority.atBottomOfQueue);
							break;
						}
						
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Runs for every leveled item, so an item whose defId has no mapItems definition throws
		/// before the type test. For headquarters, it queues defenders0 when the new level's
		/// mapItemsAmount grants any heroPlace. It then calls the unit-tutorial scan with that
		/// level whether or not heroPlace was granted.
		/// </summary>
		public virtual   void handleHeroplaceAppearing(object item){
			object overwall = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			if (( overwall == default(object) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialListener.hx:113: characters 23-68)");
			}
			
			if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(overwall, "type", 1292432058, true)) == "headquarters")) {
				object mapItemsAmount = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::evtedor.CastTools.to_HeadquartersDef(overwall), "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "mapItemsAmount", 1109118140, true);
				// hasField is tested first, so levels that list no heroPlace count leave
				// defenders0 alone.
				if (( global::haxe.root.Reflect.hasField(mapItemsAmount, "heroPlace") && ( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(mapItemsAmount, "heroPlace")) > 0) )) {
					this.context.modules.tutorial.setTutorStage("defenders0", global::evtedor.modules.TutorialPriority.atBottomOfQueue);
				}
				
				this.startHQLevelUnitTutors(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ));
			}
			
		}
		
		
		/// <summary>
		/// The definition lookup and its null throw happen before the dock check, so they apply to
		/// every item. The method stops if the dock slot is already taken. For a headquarters it
		/// queues clan1 once the restrictions on the dock definition are met.
		/// </summary>
		public virtual   void handeClansAppearing(object item){
			object overwall = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			if (( overwall == default(object) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialListener.hx:124: characters 23-68)");
			}
			
			if ((this.context.modules.mapStorage.isSlotTaken("dock"))) {
				return ;
			}
			
			if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(overwall, "type", 1292432058, true)) == "headquarters")) {
				object restrictions = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", "dock", "restriction"}));
				if (( restrictions == default(object) )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialListener.hx:129: characters 49-114)");
				}
				
				object rest = restrictions;
				// Traces the restriction result, with the method, class and file names as position
				// info; the next line evaluates the check again to decide.
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) (this.context.modules.restrictions.areRestrictionsMet(rest)) ), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"handeClansAppearing", "evtedor.modules.tutorial.TutorialListener", "TutorialListener.hx"}, new int[]{1981972957}, new double[]{((double) (130) )}));
				if (this.context.modules.restrictions.areRestrictionsMet(rest)) {
					this.context.modules.tutorial.setTutorStage("clan1", global::evtedor.modules.TutorialPriority.atBottomOfQueue);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Walks ReservedTutorId.unitTutorials and, for each stage not yet done whose args begin
		/// with a unit field, looks up that unit's definition. The stage starts when the unit has a
		/// restriction and it is met. There is no break, so several unit tutorials can be queued in
		/// one call.
		/// </summary>
		public virtual   void startHQLevelUnitTutors(int hqLevel){
			global::evtedor.modules.tutorial.TutorialListener me = this;
			{
				int index = 0;
				global::haxe.root.Array tutorIds = global::evtedor.ReservedTutorId.unitTutorials;
				while (( index < tutorIds.length )) {
					string tutorId = global::haxe.lang.Runtime.toString(tutorIds.__get(index));
					index++;
					object selfInfo = global::haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);
					object stagesDone = ( ( selfInfo != null ) ) ? ( global::haxe.lang.Runtime.getField(selfInfo, "tutorialStagesDone", 961821781, true) ) : null;
					object stageDone = ( ( stagesDone != null ) ) ? ( global::haxe.root.Reflect.field(stagesDone, tutorId) ) : null;
					bool done = default(bool);
					if (( stageDone != default(object) )) {
						done = global::haxe.lang.Runtime.toBool(stageDone);
					}
					else {
						done = false;
					}
					
					if ((!(done))) {
						object tutor = this.context.defs._get(new global::haxe.root.Array(new object[]{"tutorial", tutorId}));
						if (( tutor == default(object) )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialListener.hx:141: characters 28-77)");
						}
						
						object args = global::haxe.lang.Runtime.getField(tutor, "args", 1081380189, true);
						bool isUnitTutor = default(bool);
						if (( args != default(object) )) {
							global::haxe.root.Array argNames = global::haxe.root.Reflect.fields(args);
							isUnitTutor = ( global::haxe.lang.Runtime.toString(argNames.__get(0)) == "unit" );
						}
						else {
							isUnitTutor = false;
						}
						
						if (isUnitTutor) {
							object unitConfig = me.context.defs._get(new global::haxe.root.Array(new object[]{"units", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(args, "unit", 1302973060, true))}));
							// A unit named in a tutorial but missing from the units definitions
							// throws and ends the scan.
							if (( unitConfig == default(object) )) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialListener.hx:146: characters 39-76)");
							}
							
							object unitRestriction = global::haxe.lang.Runtime.getField(unitConfig, "restriction", 996864012, true);
							// A unit with no restriction never starts its tutorial.
							if ((( (unitRestriction != default(object)) && me.context.modules.restrictions.areRestrictionsMet(unitRestriction) ) )) {
								me.context.modules.tutorial.setTutorStage(tutorId, global::evtedor.modules.TutorialPriority.atBottomOfQueue);
							}
							
						}
						
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// The only settable field is context; any other hash goes to the base class.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties){
			switch (hash){
				case 427267567:
				{
					return this.context = ((global::evtedor.Context) (value) );
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Each method hash returns a new closure bound to this, pairing the method name with its
		/// hash; the context hash returns the field value. Unknown hashes fall through to the base
		/// class.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties){
			switch (hash){
				case 1976258714:
				{
					return new global::haxe.lang.Closure(this, @"startHQLevelUnitTutors", 1976258714);
				}
				
				
				case 964554374:
				{
					return new global::haxe.lang.Closure(this, @"handeClansAppearing", 964554374);
				}
				
				
				case 609584872:
				{
					return new global::haxe.lang.Closure(this, @"handleHeroplaceAppearing", 609584872);
				}
				
				
				case 173833587:
				{
					return new global::haxe.lang.Closure(this, @"tryStartAbilityTutor", 173833587);
				}
				
				
				case 1998216957:
				{
					return new global::haxe.lang.Closure(this, @"tryStartCraftTutor", 1998216957);
				}
				
				
				case 2069164442:
				{
					return new global::haxe.lang.Closure(this, @"tryStartBoostTutor", 2069164442);
				}
				
				
				case 1713629739:
				{
					return new global::haxe.lang.Closure(this, @"handleAbilityAppearing", 1713629739);
				}
				
				
				case 698948995:
				{
					return new global::haxe.lang.Closure(this, @"itemLevelChanged", 698948995);
				}
				
				
				case 144021654:
				{
					return new global::haxe.lang.Closure(this, @"itemStateChanged", 144021654);
				}
				
				
				case 1359125197:
				{
					return new global::haxe.lang.Closure(this, @"itemRemoved", 1359125197);
				}
				
				
				case 472857261:
				{
					return new global::haxe.lang.Closure(this, @"itemAdded", 472857261);
				}
				
				
				case 145755050:
				{
					return new global::haxe.lang.Closure(this, @"getHeroSlotsCount", 145755050);
				}
				
				
				case 1898254651:
				{
					return new global::haxe.lang.Closure(this, @"onHeroChanged", 1898254651);
				}
				
				
				case 1717569190:
				{
					return new global::haxe.lang.Closure(this, @"tryStartClanWarTutor1", 1717569190);
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Converts the dynamic arguments to each method's parameter types with Runtime.toInt and
		/// Runtime.toString. Methods without a result break out and return null at the end.
		/// getHeroSlotsCount is the only case that returns its value, boxed.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs){
			switch (hash){
				case 1976258714:
				{
					this.startHQLevelUnitTutors(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				
				case 964554374:
				{
					this.handeClansAppearing(dynargs[0]);
					break;
				}
				
				
				case 609584872:
				{
					this.handleHeroplaceAppearing(dynargs[0]);
					break;
				}
				
				
				case 173833587:
				{
					this.tryStartAbilityTutor(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 1998216957:
				{
					this.tryStartCraftTutor(dynargs[0]);
					break;
				}
				
				
				case 2069164442:
				{
					this.tryStartBoostTutor(dynargs[0]);
					break;
				}
				
				
				case 1713629739:
				{
					this.handleAbilityAppearing(dynargs[0]);
					break;
				}
				
				
				case 698948995:
				{
					this.itemLevelChanged(dynargs[0], global::haxe.lang.Runtime.toInt(dynargs[1]));
					break;
				}
				
				
				case 144021654:
				{
					this.itemStateChanged(dynargs[0], dynargs[1]);
					break;
				}
				
				
				case 1359125197:
				{
					this.itemRemoved(dynargs[0]);
					break;
				}
				
				
				case 472857261:
				{
					this.itemAdded(dynargs[0]);
					break;
				}
				
				
				case 145755050:
				{
					return this.getHeroSlotsCount(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				
				case 1898254651:
				{
					this.onHeroChanged(dynargs[0]);
					break;
				}
				
				
				case 1717569190:
				{
					this.tryStartClanWarTutor1(global::haxe.lang.Runtime.toString(dynargs[0]), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Reports context ahead of whatever field names the base class appends.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr){
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
		
	}
}
