/*
 * Boosts a hero's experience and level by spending consumables and sacrificing other heroes.
 * calculateHeroBoost reads the hero and the boost definitions without writing anything. It sums
 * experience from consumables and from calculateHeroSacrificeExp for each donor, then walks the
 * level thresholds to get the new level, new experience and bucks cost. doBoost calls it first, so
 * any of its checks abort before anything is spent. It then charges bucks, writes exp and level,
 * removes the consumables and donor heroes, and records events, expertise and tutorial progress.
 * The only state is context, which must be set before any call.
 */
using System;
using System.Linq;
using haxe.io;
using haxe.root;
using haxe.lang;
namespace evtedor.modules.heroes{
	public class HeroBoostModule : haxe.lang.HxObject
	{
		/// <summary>
		/// Leaves context unset; every method dereferences context, so an instance built this way
		/// needs context assigned, for example through __hx_setField, before use.
		/// </summary>
		public HeroBoostModule(haxe.lang.EmptyObject empty){
		}
		
		
		public HeroBoostModule(global::evtedor.Context context) {
			global::evtedor.modules.heroes.HeroBoostModule.__hx_ctor_evtedor_modules_heroes_HeroBoostModule(this, context);
		}
		
		
		/// <summary>
		/// Shared constructor body; it only stores the context, through which later calls reach
		/// storage, defs and the other modules.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_heroes_HeroBoostModule(global::evtedor.modules.heroes.HeroBoostModule __hx_this, global::evtedor.Context context) {
			__hx_this.context = context;
		}
		
		
		/// <summary>
		/// Applies a boost to heroId using consumables (an id-to-count object) and the donor hero
		/// ids in heroes. time is passed on to removeHero and spendReal to spendResources. Returns
		/// the object from calculateHeroBoost.
		/// </summary>
		public virtual object doBoost(int heroId, object consumables, global::haxe.root.Array heroes, double time, bool spendReal) {
			// Computed before any write, so an empty selection, a capped hero or a wrong
			// consumable type throws while storage is untouched. The donors are also still present
			// here, which calculateHeroSacrificeExp needs.
			object boost = this.calculateHeroBoost(heroId, consumables, heroes);
			object self = Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object selfHeroes = ( ( self != null ) ? (Runtime.getField(self, "heroes", 138740456, true)) : (null) );
			object heroState = ( ( selfHeroes != null ) ? (global::haxe.root.Reflect.@field(selfHeroes, global::haxe.root.Std.@string(((int) (heroId) )))) : (null) );
			string heroDefId = ( ( heroState != null ) ? (Runtime.toString(Runtime.getField(heroState, "defId", 1461859584, true))) : (null) );
			// The boosted hero must exist and have a defId, which names the reason used for
			// spending and for removing consumables.
			if ( heroDefId == null ) {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroBoostModule.hx:30: characters 25-78)");
			}
			
			// Charges only bucks, the amount held in the boost's cost field.
			this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("bucks", ((int) (Runtime.getField_f(boost, "cost", 1103412813, true)) )), ResourceChangeReason.HeroBoost(heroDefId), spendReal, null);
			this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "heroes", global::haxe.root.Std.@string(((int) (heroId) )), "exp"}), ((object) (Runtime.getField_f(boost, "newExp", 1905750045, true)) ));
			this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "heroes", global::haxe.root.Std.@string(((int) (heroId) )), "level"}), ((object) (Runtime.getField_f(boost, "newLevel", 363682052, true)) ));
			object selfState = Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			// Players in a clan also queue a boostClanHero server command carrying heroId, newExp
			// and newLevel.
			if ( ( ( selfState != null ) ? (Runtime.toString(Runtime.getField(selfState, "clanId", 84724049, true))) : (null) ) != null ) {
				this.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("boostClanHero", new global::haxe.root.Array<object>(new object[]{heroId, Runtime.getField_f(boost, "newExp", 1905750045, true), Runtime.getField_f(boost, "newLevel", 363682052, true)})));
			}
			
			this.context.modules.consumables.removeConsumables(consumables, ResourceChangeReason.HeroBoost(heroDefId));
			{
				int _g = 0;
				// Donors are removed only after their experience was counted and the new exp and
				// level were stored.
				while (( _g < heroes.length )) {
					this.context.modules.heroes.removeHero(((int) (Runtime.toInt(heroes.__get(( _g++ ))) )), time);
				}
				
			}
			
			// The event carries the number of levels gained, newLevel minus oldLevel.
			this.context.modules.commandEvents.events.push(Event.BoostHero(heroId, ( ((int) (Runtime.getField_f(boost, "newLevel", 363682052, true)) ) - ((int) (Runtime.getField_f(boost, "oldLevel", 1496199005, true)) ) )));
			// maxLevelReached is true when the level walk ended exactly on the cap from
			// getMaxHeroLevel.
			if (Runtime.toBool(Runtime.getField(boost, "maxLevelReached", 235029042, true))) {
				this.context.modules.tutorial.tryStartHeroFuseTutor(heroId);
			}
			
			// The stat object is created for this boost's reason and passed to addBoostExpertise
			// with the pre-boost level before its params are checked for the revenue event.
			object playerStat = this.context.modules.player.createResourceChangeStat(ResourceChangeReason.HeroBoost(heroDefId));
			this.context.modules.heroExpertise.addBoostExpertise(heroId, ((int) (Runtime.getField_f(boost, "oldLevel", 1496199005, true)) ), true, playerStat);
			global::evtedor.core.TransactionManager tr = this.context.modules.transaction;
			if ( StatUtils.checkParams(Runtime.getField(playerStat, "params", 1836776262, true)) ) {
				global::haxe.root.Array scientificRevenueData = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(playerStat);
				if ( scientificRevenueData.length >= 0 ) {
					tr.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(scientificRevenueData)));
				}
				
			}
			
			// Completes the boost0 tutorial step. The current tutorialStage is cleared only when
			// it equals boost0, while boost0 is marked in tutorialStagesDone on every boost.
			TutorialModule tutorial = this.context.modules.tutorial;
			string tutorialNode = "boost0";
			object tutorialSelf = Runtime.getField(tutorial.context.storage.data, "self", 1280347020, true);
			string tutorialStage = ( ( tutorialSelf != null ) ? (Runtime.toString(Runtime.getField(tutorialSelf, "tutorialStage", 1499459136, true))) : (null) );
			if ( ( tutorialStage != null ) && ( tutorialStage == tutorialNode ) ) {
				tutorial.context.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "tutorialStage"}));
			}
			
			tutorial.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tutorialStagesDone", tutorialNode}), true);
			return boost;
		}
		
		
		/// <summary>
		/// Reads storage and defs only. Returns newLevel, newExp, oldLevel, oldExp, maxLevelReached
		/// and cost, where cost is just the bucks part of the summed boost costs.
		/// </summary>
		public virtual object calculateHeroBoost(int heroId, object consumables, global::haxe.root.Array heroes) {
			// Rejects a boost that has neither consumables nor donor heroes.
			if ( ( global::haxe.root.Reflect.fields(consumables).length == 0 ) && ( heroes.length == 0 ) ) {
				throw haxe.lang.HaxeException.wrap("не выбраны расходники или герои для жертвы");
			}
			
			object self = Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object hero = ( ( self != null ) ? (Runtime.getField(self, "heroes", 138740456, true)) : (null) );
			object foundHero = ( ( hero == null ) ? (((object) (null) )) : (global::haxe.root.Reflect.@field(hero, global::haxe.root.Std.@string(((int) (heroId) )))) );
			if ( foundHero == null ) {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroBoostModule.hx:64: characters 20-67)");
			}
			
			object heroState = foundHero;
			// Holds getMaxHeroLevel for the hero's fusionCounter, the level cap. It is compared
			// with level and indexes heroBoostLevels, so that array needs an entry for every level
			// up to and including the cap.
			int requiredFusionsCount = this.context.modules.heroes.queries.getMaxHeroLevel(((int) (Runtime.getField_f(heroState, "fusionCounter", 245947224, true)) ));
			// A hero already at or above the cap cannot be boosted.
			if ( ((int) (Runtime.getField_f(heroState, "level", 1919096196, true)) ) >= requiredFusionsCount ) {
				throw haxe.lang.HaxeException.wrap("герой достиг максимального уровня");
			}
			
			int exp = 0;
			{
				int _g = 0;
				// Every consumable id must be of type medal in heroBoostConsumables. Its exp times
				// the given count is added, and an id with no exp adds nothing. Example: exp 50
				// with count 3 adds 150.
				global::haxe.root.Array<string> _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(consumables);
				while (( _g < _g1.length )) {
					string consumableId = Runtime.toString(_g1.__get(_g));
					_g++;
					if ( Runtime.toString(this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"heroBoostConsumables", consumableId, "type"}))) != "medal" ) {
						throw haxe.lang.HaxeException.wrap("Попытка буста расходником неверного типа");
					}
					
					object consumableExp = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"heroBoostConsumables", consumableId, "exp"}));
					if ( consumableExp != null ) {
						exp = ( exp + ( Runtime.toInt(consumableExp) * Runtime.toInt(global::haxe.root.Reflect.@field(consumables, ( consumableId ))) ) );
					}
					
				}
				
			}
			
			// expCoef scales only the level thresholds, not the experience earned. Rare heroes use
			// rareHeroCoefs.boostCoef from defs, and every other hero uses 1.
			double expCoef = ((double) (1) );
			if ( this.context.modules.heroes.queries.checkRareHero(((string) (Runtime.toString(Runtime.getField(heroState, "defId", 1461859584, true))) ), false) ) {
				expCoef = Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"rareHeroesSettings", "rareHeroCoefs", "boostCoef"})));
			}
			
			{
				// Each donor is scored against this hero, so a donor with the same defId counts
				// double.
				int _g = 0;
				while (( _g < heroes.length )) {
					exp = ( exp + this.calculateHeroSacrificeExp(((int) (Runtime.toInt(heroes.__get(( _g++ )))) ), heroId) );
				}
				
			}
			
			object cost = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			global::haxe.root.Array heroLevelsInfo = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"heroBoostLevels"}))) );
			// Total experience is clamped to the cap level's threshold times expCoef, so
			// experience beyond the cap is dropped.
			int newExp = ((int) (global::System.Math.Min(((double) (( ((int) (Runtime.getField_f(heroState, "exp", 5049501, true)) ) + exp )) ), ( ((int) (Runtime.getField_f(heroLevelsInfo.__get(requiredFusionsCount), "requiredExp", 231610494, true)) ) * expCoef ))) );
			int level = ((int) (Runtime.getField_f(heroState, "level", 1919096196, true)) );
			int currentExp = ((int) (Runtime.getField_f(heroState, "exp", 5049501, true)) );
			// Walks up from the current level, charging each level's boostCost in proportion to
			// the share of that level's span being filled. Example: thresholds 0, 100, 300, cap 2,
			// coef 1, exp 50 plus 150 earned gives newExp 200. Level 0 fills 50 of 100 and charges
			// half its cost. Level 1 fills 100 of 200 and charges half its cost, then 200 < 300
			// stops at level 1.
			for (; ( level < requiredFusionsCount ); level++) {
				object levelInfo = heroLevelsInfo.__get(level);
				object nextLevelInfo = heroLevelsInfo.__get(( level + 1 ));
				// newExp is already scaled, so it is compared with the next level's threshold
				// scaled by expCoef.
				int deltaExp = ((int) (( ( ((int) (Runtime.getField_f(nextLevelInfo, "requiredExp", 231610494, true)) ) - ((int) (Runtime.getField_f(levelInfo, "requiredExp", 231610494, true)) ) ) * expCoef )) );
				int currentDeltaExp = ( ((int) (global::System.Math.Min(((double) (newExp) ), ( ((double) (((int) (Runtime.getField_f(nextLevelInfo, "requiredExp", 231610494, true)) )) ) * expCoef ))) ) - currentExp );
				// ResourceTools.mul scales every resource in boostCost by the filled fraction, and
				// the products accumulate across levels.
				cost = ResourceTools.@add(cost, ResourceTools.mul(Runtime.getField(levelInfo, "boostCost", 121364240, true), ( ((double) (currentDeltaExp) ) / ((double) (deltaExp) ) )));
				currentExp = ( currentExp + currentDeltaExp );
				// Stops without incrementing when newExp misses the next threshold, so level is
				// where the hero ends. If every threshold is reached, the loop ends with level
				// equal to the cap.
				if ( newExp < ((int) (( ((int) (Runtime.getField_f(nextLevelInfo, "requiredExp", 231610494, true)) ) * expCoef )) ) ) {
					break ;
				}
				
			}
			
			// Only the bucks entry of the summed cost is kept.
			object bucksCost = global::haxe.root.Reflect.@field(cost, "bucks");
			int oldExp = ((int) (Runtime.getField_f(heroState, "exp", 5049501, true)) );
			int oldLevel = ((int) (Runtime.getField_f(heroState, "level", 1919096196, true)) );
			// maxLevelReached compares the final level with the cap.
			return new haxe.lang.DynamicObject(new int[]{235029042, 1103412813}, new object[]{( level == requiredFusionsCount ), bucksCost}, new int[]{363682052, 1395772982, 1496199005, 1905750045}, new double[]{((double) (level) ), ((double) (oldExp) ), ((double) (oldLevel) ), ((double) (newExp) )});
		}
		
		
		/// <summary>
		/// Returns the experience a donor gives. It adds defaultHeroSacrificeExp, the donor's exp
		/// times heroSacrificeExpMultiplier (truncated), and requiredParts[i] times
		/// partSacrificeExp for each i below the donor's fusionCounter. The parts data comes from
		/// the heroPartSettings entry at that fusionCounter. Pass -1 as acceptorHeroId to skip the
		/// same-hero check.
		/// </summary>
		public virtual int calculateHeroSacrificeExp(int donorHeroId, int acceptorHeroId) {
			object self = Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object hero = ( ( self != null ) ? (Runtime.getField(self, "heroes", 138740456, true)) : (null) );
			object foundDonor = ( ( hero == null ) ? (((object) (null) )) : (global::haxe.root.Reflect.@field(hero, global::haxe.root.Std.@string(((int) (donorHeroId) )))) );
			if ( foundDonor == null ) {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroBoostModule.hx:123: characters 25-77)");
			}
			
			object donorHeroState = foundDonor;
			int fusionCounter = ((int) (Runtime.getField_f(donorHeroState, "fusionCounter", 245947224, true)) );
			global::haxe.root.Array heroPartSettings = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"heroPartSettings"}))) );
			object settings = heroPartSettings.__get(fusionCounter);
			global::haxe.root.Array partsAmounts = ((global::haxe.root.Array) (Runtime.getField(settings, "requiredParts", 1981421377, true)) );
			int sacrificeExpPerPart = ((int) (Runtime.getField_f(settings, "partSacrificeExp", 483365375, true)) );
			// Example: default 10, donor exp 200 with multiplier 0.5, and fusionCounter 2 with
			// requiredParts 5 and 10 at 3 exp per part. That gives 10 + 100 + 15 + 30 = 155, or
			// 310 for an acceptor with the same defId.
			int acceptorExp = ((int) (Runtime.toInt(this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"commonVariables", "defaultHeroSacrificeExp"})))) );
			acceptorExp = ( acceptorExp + ((int) (( ((int) (Runtime.getField_f(donorHeroState, "exp", 5049501, true)) ) * ((double) (Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"commonVariables", "heroSacrificeExpMultiplier"}))))) )) ) );
			{
				int _g = 0;
				int _g1 = ((int) (fusionCounter) );
				while (( _g < _g1 )) {
					acceptorExp = ( acceptorExp + ((int) (( ((int) (Runtime.toInt(partsAmounts.__get(_g++))) ) * ((int) (sacrificeExpPerPart) )) )) );
				}
				
			}
			
			// A given acceptor must exist, and a defId equal to the donor's doubles the result.
			if ( acceptorHeroId != -1 ) {
				object acceptorSelf = Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object heroToBoostState = ( ( acceptorSelf != null ) ? (Runtime.getField(acceptorSelf, "heroes", 138740456, true)) : (null) );
				object foundAcceptor = ( ( heroToBoostState == null ) ? (((object) (null) )) : (global::haxe.root.Reflect.@field(heroToBoostState, global::haxe.root.Std.@string(((int) (acceptorHeroId) )))) );
				if ( foundAcceptor == null ) {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroBoostModule.hx:140: characters 32-87)");
				}
				
				object acceptorHeroState = foundAcceptor;
				if ( Runtime.toString(Runtime.getField(acceptorHeroState, "defId", 1461859584, true)) == Runtime.toString(Runtime.getField(donorHeroState, "defId", 1461859584, true)) ) {
					acceptorExp = ( ((int) (acceptorExp) ) * 2 );
				}
				
			}
			
			return ((int) (acceptorExp) );
		}
		
		
		/// <summary>
		/// Sets fields by name hash for dynamic access; only context is handled here, and other
		/// hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 427267567:
				{
					this.context = ((global::evtedor.Context) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Reads members by name hash: a method name returns a Closure bound to this instance, and
		/// context returns the field.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 71266828:
				{
					return new haxe.lang.Closure(this, "calculateHeroSacrificeExp", 71266828);
				}
				
				
				case 132424323:
				{
					return new haxe.lang.Closure(this, "calculateHeroBoost", 132424323);
				}
				
				
				case 1780811672:
				{
					return new haxe.lang.Closure(this, "doBoost", 1780811672);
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
		/// Invokes methods by name hash, converting each dynargs entry to the matching parameter
		/// type in order.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 71266828:
				{
					return this.calculateHeroSacrificeExp(((int) (Runtime.toInt(dynargs[0])) ), ((int) (Runtime.toInt(dynargs[1])) ));
				}
				
				
				case 132424323:
				{
					return this.calculateHeroBoost(((int) (Runtime.toInt(dynargs[0])) ), dynargs[1], ((global::haxe.root.Array) (dynargs[2]) ));
				}
				
				
				case 1780811672:
				{
					return this.doBoost(((int) (Runtime.toInt(dynargs[0])) ), dynargs[1], ((global::haxe.root.Array) (dynargs[2]) ), ((double) (Runtime.toDouble(dynargs[3])) ), Runtime.toBool(dynargs[4]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Adds this class's field name for reflection, then lets the base add its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
			baseArr.push("context");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
		/// <summary>
		/// Gives access to storage, defs and the other modules; set by the constructor.
		/// </summary>
		public global::evtedor.Context context;
		
	}
	
	
}
