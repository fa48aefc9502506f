/*
 * Takes named commands with a time and an argument array, runs each against the game state in the
 * shared Context, and returns what the handler produces. execute stores the time in commandTime.
 * When the player belongs to a clan, execute compares the player rating before and after the
 * command, and a change queues an updatePlayerClanRating server command. doExecute lets the
 * tutorial module choose whether the command runs normally, is replaced by a tutorial override, or
 * runs and also completes a tutorial stage; then it runs achievement, mission and base skin
 * processing and calls cleanup. dispatch maps each command name to a handler that converts the
 * positional arguments and either forwards to a module on context.modules or edits storage paths
 * directly. The reflection overrides at the end expose the same handlers and the two fields
 * through name hashes for dynamic access.
 */
using haxe.root;

namespace evtedor {
	/// <summary>
	/// Implements the CommandExecutor contract from evtedor.core. One instance is bound to one
	/// Context and keeps per-command state in the commandTime field, so two commands running on the
	/// same instance at once would overwrite each other's time.
	/// </summary>
	public class Commands : haxe.lang.HxObject, evtedor.core.CommandExecutor {
		/// <summary>
		/// Every handler goes through this. It gives access to storage (game state read through
		/// data and written through _set and _delete), to defs (definitions read through _get), and
		/// to the feature modules under modules.
		/// </summary>
		public Context context;
		/// <summary>
		/// Time of the command being run. execute writes it, and most handlers pass it to their
		/// module calls. cleanup resets it to 0, so a handler invoked outside execute sees 0 unless
		/// the field was set through __hx_setField.
		/// </summary>
		public double commandTime;
		
		/// <summary>
		/// Leaves context null and commandTime at 0. Before any command runs, context must be
		/// assigned, for example through __hx_setField with the context hash.
		/// </summary>
		public Commands(haxe.lang.EmptyObject empty) {
		}
		
		/// <summary>
		/// Normal constructor; it routes through the static initializer so the context assignment
		/// lives in one place.
		/// </summary>
		public Commands(Context context) {
			Commands.__hx_ctor_evtedor_Commands(this, context);
		}
		
		
		/// <summary>
		/// Only stores the context reference. Nothing is read from it here, so the Context is first
		/// used when a command runs.
		/// </summary>
		protected static void __hx_ctor_evtedor_Commands(Commands __hx_this, Context context) {
			__hx_this.context = context;
		}
		
		
		/// <summary>
		/// Entry point for a command: sets commandTime, then runs doExecute either directly or
		/// wrapped in a clan rating check. The wrap is used only when self.clanId is present. The
		/// rating is read from self.player.rating before and after doExecute, and each missing
		/// level counts as 0. Example: 1200 before and 1250 after differ, so one change is pushed;
		/// rating absent before and 0 after compare equal, so nothing is pushed. An exception from
		/// doExecute propagates and skips the comparison.
		/// </summary>
		public virtual object execute(double time, string name, Array args) {
			// Set first because doExecute, a tutorial override and the post-command processing all
			// read it.
			this.commandTime = time;
			object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);

			// A player without clanId, or with no self object at all, skips both rating snapshots
			// and goes straight to doExecute.
			if ((self != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(self, "clanId", 84724049, true)) : null) == null) {
				return this.doExecute(name, args);
			}

			object selfBefore = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object playerBefore = selfBefore != null ? haxe.lang.Runtime.getField(selfBefore, "player", 934865761, true) : null;
			// Snapshot taken before the command, so the comparison reflects only what this one
			// command changed.
			object playerRatingBefore = playerBefore != null ? haxe.lang.Runtime.getField(playerBefore, "rating", 998913053, true) : null;

			object result = this.doExecute(name, args);

			// Re-read from storage after the command, so a replacement of self, player or rating
			// during the command is seen.
			object selfAfter = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object playerAfter = selfAfter != null ? haxe.lang.Runtime.getField(selfAfter, "player", 934865761, true) : null;
			object playerRatingAfter = playerAfter != null ? haxe.lang.Runtime.getField(playerAfter, "rating", 998913053, true) : null;

			// Only inequality matters here; neither the size nor the direction of the rating
			// change is passed on.
			if ((playerRatingAfter != null ? haxe.lang.Runtime.toInt(playerRatingAfter) : 0) != (playerRatingBefore != null ? haxe.lang.Runtime.toInt(playerRatingBefore) : 0)) {
				// The change goes to transaction.changes reached through the clan module's context
				// rather than this.context, and it is queued with an empty argument array.
				this.context.modules.clan.context.modules.transaction.changes.push(evtedor.core.Change.ExecuteServerCommand("updatePlayerClanRating", new Array(new object[]{})));
			}

			return result;
		}
		
		/// <summary>
		/// Ends a command. commandTime goes back to 0, and the commandEvents module gets a fresh
		/// empty events list, so events collected during one command do not carry into the next.
		/// doExecute calls it as its final step. It is not reached when a handler throws, because
		/// there is no try or finally around the handler.
		/// </summary>
		public virtual void cleanup() {
			this.commandTime = default(double);
			this.context.modules.commandEvents.events = new Array(new object[]{});
		}
		
		/// <summary>
		/// Asks the tutorial module for the command's state and branches on its index. Index 0 runs
		/// dispatch as is. Index 1 returns the tutorial's override result without calling dispatch,
		/// then completes the stage. Index 2 runs dispatch, then completes the stage. Any other
		/// index leaves result null and still runs the post-processing. After the switch,
		/// achievements, missions and base skins are processed with the same commandTime, and
		/// cleanup runs last, so commandTime must still be set when those three calls run.
		/// </summary>
		public virtual object doExecute(string name, Array args) {
			evtedor.modules.TutorialStateOfCommand state = this.context.modules.tutorial.getCommandState(name, args);
			object result = null;

			switch (state._hx_index) {
				case 0:
				{
					result = this.dispatch(name, args);
					break;
				}
				
				
				case 1:
				{
					// The override replaces the command. dispatch is not called in this branch, so
					// none of the named handler's state changes happen, and the tutorial module's
					// execute result is returned instead.
					object overrideResult = this.context.modules.tutorial.execute(this.commandTime, state);
					// Index 1 is expected to be the commandWithOverride variant. With any other
					// type the as cast yields null, and reading currentStage on the next line
					// would then throw.
					evtedor.modules.TutorialStateOfCommand_commandWithOverride tSc = ((object) (state) ) as evtedor.modules.TutorialStateOfCommand_commandWithOverride;
					// The stage is completed after the override has run, so completeStage sees the
					// state the override left behind.
					this.context.modules.tutorial.completeStage(tSc.currentStage, tSc.def);
					result = overrideResult;
					break;
				}
				
				
				case 2:
				{
					// Here the command runs first, and the stage is completed only if dispatch
					// returns without throwing.
					object result1 = this.dispatch(name, args);
					evtedor.modules.TutorialStateOfCommand_commandWithoutOverride tSc1 = ((object) (state) ) as evtedor.modules.TutorialStateOfCommand_commandWithoutOverride;
					this.context.modules.tutorial.completeStage(tSc1.currentStage, tSc1.def);
					result = result1;
					break;
				}
				
			}

			// These three run after every command that gets this far, overridden ones included, in
			// this fixed order and with the same commandTime.
			this.context.modules.achievements.processAchievements(this.commandTime);
			this.context.modules.missions.processMissions(this.commandTime);
			this.context.modules.baseSkins.processBaseSkins(this.commandTime);
			// cleanup resets commandTime, so nothing after this line may rely on it; the result
			// was captured beforehand.
			this.cleanup();
			return result;
		}
		
		public virtual object dispatch(string name, Array args) {
			switch (name) {
				// The three AddTutorial commands start with a capital letter, take no arguments
				// and forward to the tutorial module's resources helper.
				case "AddTutorialBattleCoins":
				{
					this.AddTutorialBattleCoins();
					return null;
				}
				
				case "AddTutorialDockWoods":
				{
					this.AddTutorialDockWoods();
					return null;
				}
				
				case "AddTutorialOpenCellCoins":
				{
					this.AddTutorialOpenCellCoins();
					return null;
				}
				
				// Also capitalized; its single argument is a definition id passed on as a string.
				case "ResetNpcChainCellBattleProgress":
				{
					this.ResetNpcChainCellBattleProgress(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "abortActionUpgrade":
				{
					this.abortActionUpgrade(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				// The map item abort commands take an int item id, while the research abort
				// commands take a string definition id.
				case "abortMapItemBuilding":
				{
					this.abortMapItemBuilding(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "abortMapItemUpgrade":
				{
					this.abortMapItemUpgrade(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "abortMineUpgrade":
				{
					this.abortMineUpgrade(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "abortTraining":
				{
					this.abortTraining(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "abortUnitUpgrade":
				{
					this.abortUnitUpgrade(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "acceptTermsOfUse":
				{
					this.acceptTermsOfUse();
					return null;
				}
				
				// The second argument is the request for a free activation; the handler honours it
				// only while a tutorial stage is set.
				case "activateBuff":
				{
					this.activateBuff(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				// Returns the string produced by the hero abilities module instead of null.
				case "addAbilitiesCardsForTutorial":
				{
					return this.addAbilitiesCardsForTutorial(haxe.lang.Runtime.toString(args.__get(0)));
				}
				
				// Reads squad id then hero id, and the handler forwards them to setHeroToSquad in
				// that order.
				case "addHeroToTrainingGround":
				{
					this.addHeroToTrainingGround(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)));
					return null;
				}
				
				// Returns the boolean result of the campaign module, boxed as object.
				case "applyDeepLinkCampaign":
				{
					return this.applyDeepLinkCampaign(haxe.lang.Runtime.toString(args.__get(0)));
				}
				
				// A single bool decides whether resources are granted; the handler sets the
				// one-time flag either way.
				case "applyFacebookReward":
				{
					this.applyFacebookReward(haxe.lang.Runtime.toBool(args.__get(0)));
					return null;
				}
				
				case "applyMineCapture":
				{
					this.applyMineCapture();
					return null;
				}
				
				// One of the commands whose result is passed back to the caller of execute.
				case "battleEnd":
				{
					return this.battleEnd(haxe.lang.Runtime.toInt(args.__get(0)));
				}
				
				case "battleRetreat":
				{
					this.battleRetreat();
					return null;
				}
				
				// The consumables argument at index 1 is passed on unconverted as object. Index 2
				// must already be an Array; any other non-null value makes the cast throw
				// InvalidCastException.
				case "boostHero":
				{
					return this.boostHero(haxe.lang.Runtime.toInt(args.__get(0)), args.__get(1), ((Array) (args.__get(2)) ), haxe.lang.Runtime.toBool(args.__get(3)));
				}
				
				case "bornRareHero":
				{
					this.bornRareHero(haxe.lang.Runtime.toString(args.__get(0)), ((Array) (args.__get(1)) ));
					return null;
				}
				
				case "buyBlackMarketItem":
				{
					return this.buyBlackMarketItem(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toBool(args.__get(2)));
				}
				
				case "buyChest":
				{
					this.buyChest(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "buyChestPack":
				{
					this.buyChestPack(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				// Reads four arguments: defId, x, y and spendReal.
				case "buyMapItem":
				{
					this.buyMapItem(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toInt(args.__get(2)), haxe.lang.Runtime.toBool(args.__get(3)));
					return null;
				}
				
				// Reads defId, slotId and spendReal, with no coordinates; the handler fills in 0
				// for both.
				case "buyMapItemInSlot":
				{
					this.buyMapItemInSlot(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toString(args.__get(1)), haxe.lang.Runtime.toBool(args.__get(2)));
					return null;
				}
				
				case "changeEnemy":
				{
					this.changeEnemy(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "changeRandomRareSkill":
				{
					this.changeRandomRareSkill(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "checkNpcChainsCharge":
				{
					this.checkNpcChainsCharge();
					return null;
				}
				
				case "checkStateForClanWarTutorial":
				{
					this.checkStateForClanWarTutorial();
					return null;
				}
				
				// The reward id arrives as an int, and the handler turns it into a string.
				case "claimDailyReward":
				{
					return this.claimDailyReward(haxe.lang.Runtime.toInt(args.__get(0)));
				}
				
				case "claimFreeChest":
				{
					this.claimFreeChest();
					return null;
				}
				
				// Returns the Array of claimed rewards from the inbox module.
				case "claimInboxMessageRewards":
				{
					return this.claimInboxMessageRewards(haxe.lang.Runtime.toString(args.__get(0)));
				}
				
				case "cleanNewAvailableSkins":
				{
					this.cleanNewAvailableSkins();
					return null;
				}
				
				case "clearCurrentAdviceId":
				{
					this.clearCurrentAdviceId();
					return null;
				}
				
				case "clearLastVideoOfferData":
				{
					this.clearLastVideoOfferData();
					return null;
				}
				
				case "clearMapItemDamage":
				{
					this.clearMapItemDamage(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "clearNotAppliedRareSkillData":
				{
					this.clearNotAppliedRareSkillData(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "clearNotAppliedSlotSkillData":
				{
					this.clearNotAppliedSlotSkillData(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "clearObstacle":
				{
					this.clearObstacle(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				case "collectAchievementReward":
				{
					this.collectAchievementReward(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "collectAirportOverheadResources":
				{
					this.collectAirportOverheadResources();
					return null;
				}
				
				// Returns the contract reward object; the handler turns the int slot id into a
				// string.
				case "collectContractReward":
				{
					return this.collectContractReward(haxe.lang.Runtime.toInt(args.__get(0)));
				}
				
				case "collectDockResources":
				{
					this.collectDockResources();
					return null;
				}
				
				case "collectHeroTombs":
				{
					this.collectHeroTombs();
					return null;
				}
				
				// Returns the quest reward; the second argument is passed on as forceCollect.
				case "collectMissionQuestReward":
				{
					return this.collectMissionQuestReward(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
				}
				
				case "collectNpcChainReward":
				{
					this.collectNpcChainReward(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "collectResource":
				{
					this.collectResource(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				// Returns the subscription reward string from the offers module, with no arguments
				// read.
				case "collectSubscriptionReward":
				{
					return this.collectSubscriptionReward();
				}
				
				case "collectTribute":
				{
					this.collectTribute(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "deactivateBuff":
				{
					this.deactivateBuff(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "deleteInboxMessage":
				{
					this.deleteInboxMessage(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "expireMapItem":
				{
					this.expireMapItem(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "finishActionUpgrade":
				{
					this.finishActionUpgrade(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "finishContract":
				{
					this.finishContract(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				case "finishMapItemBuilding":
				{
					this.finishMapItemBuilding(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "finishMapItemUpgrade":
				{
					this.finishMapItemUpgrade(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "finishMineUpgrade":
				{
					this.finishMineUpgrade(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "finishMissionByTime":
				{
					this.finishMissionByTime(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "finishSale":
				{
					this.finishSale(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "finishUnitUpgrade":
				{
					this.finishUnitUpgrade(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "fuseHero":
				{
					this.fuseHero(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				// Listed like the other commands, but its handler always throws, so dispatching
				// this name never returns normally.
				case "getHeroesForSkillsTutorial":
				{
					return this.getHeroesForSkillsTutorial();
				}
				
				case "giveResourcesForCraftTutorial":
				{
					this.giveResourcesForCraftTutorial();
					return null;
				}
				
				// Reads heroId, slot index, ability items id and current level, in that order.
				case "levelUpAbilityFromHeroSlot":
				{
					this.levelUpAbilityFromHeroSlot(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toString(args.__get(2)), haxe.lang.Runtime.toInt(args.__get(3)));
					return null;
				}
				
				case "loadLayout":
				{
					this.loadLayout(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "lockNpcChain":
				{
					this.lockNpcChain(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				case "markHeroAsViewed":
				{
					this.markHeroAsViewed(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "markMissionAsSeen":
				{
					this.markMissionAsSeen();
					return null;
				}
				
				// markReportsAsViewed and removeBattleReports each take an Array of report types
				// and pass it through unchanged.
				case "markReportsAsViewed":
				{
					this.markReportsAsViewed(((Array) (args.__get(0)) ));
					return null;
				}
				
				case "moveHeroToStorage":
				{
					this.moveHeroToStorage(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "moveMapItem":
				{
					this.moveMapItem(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toInt(args.__get(2)));
					return null;
				}
				
				case "openGlobalMapCell":
				{
					this.openGlobalMapCell(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				// Reads heroId, x and y.
				case "placeHero":
				{
					this.placeHero(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toInt(args.__get(2)));
					return null;
				}
				
				case "postNpcChainInboxMessage":
				{
					this.postNpcChainInboxMessage();
					return null;
				}
				
				case "preprocessPrizePack":
				{
					this.preprocessPrizePack();
					return null;
				}
				
				// purchaseResourceSale and receiveTournamentReward read no arguments and return
				// their module results.
				case "purchaseResourceSale":
				{
					return this.purchaseResourceSale();
				}
				
				case "receiveTournamentReward":
				{
					return this.receiveTournamentReward();
				}
				
				// The spellings recieveGift and recieveVideoAdRewardSurprise are matched exactly,
				// so callers must send these names as written.
				case "recieveGift":
				{
					return this.recieveGift(haxe.lang.Runtime.toString(args.__get(0)));
				}
				
				case "recieveVideoAdRewardSurprise":
				{
					return this.recieveVideoAdRewardSurprise();
				}
				
				case "recordBattleAction":
				{
					this.recordBattleAction(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toDouble(args.__get(1)), haxe.lang.Runtime.toDouble(args.__get(2)), haxe.lang.Runtime.toInt(args.__get(3)), haxe.lang.Runtime.toInt(args.__get(4)));
					return null;
				}
				
				case "recoverNpcChainsSquads":
				{
					this.recoverNpcChainsSquads(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				// Reads groundId, unitId, spendReal and instant; only instant decides the
				// InstantType used.
				case "recruitUnits":
				{
					this.recruitUnits(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toString(args.__get(1)), haxe.lang.Runtime.toBool(args.__get(2)), haxe.lang.Runtime.toBool(args.__get(3)));
					return null;
				}
				
				case "recruitUnitsToAllSquads":
				{
					this.recruitUnitsToAllSquads(haxe.lang.Runtime.toBool(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				case "refreshBlackMarket":
				{
					this.refreshBlackMarket(haxe.lang.Runtime.toBool(args.__get(0)));
					return null;
				}
				
				case "removeBattleReports":
				{
					this.removeBattleReports(((Array) (args.__get(0)) ));
					return null;
				}
				
				case "removeExpiringMapItem":
				{
					this.removeExpiringMapItem(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				// Returns the missions module's result for the removed mission.
				case "removeFinishedMission":
				{
					return this.removeFinishedMission(haxe.lang.Runtime.toString(args.__get(0)));
				}
				
				case "replaceContract":
				{
					this.replaceContract(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "resetClanDonateResourcesLimitForReal":
				{
					this.resetClanDonateResourcesLimitForReal();
					return null;
				}
				
				case "resetCompletedContractsCount":
				{
					this.resetCompletedContractsCount();
					return null;
				}
				
				case "sacrificeCardsToLevelUpAbilities":
				{
					this.sacrificeCardsToLevelUpAbilities(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)));
					return null;
				}
				
				// The hero list at index 1 must be an Array, and the last argument is spendReal.
				case "sacrificeHeroesForRareSkill":
				{
					this.sacrificeHeroesForRareSkill(haxe.lang.Runtime.toInt(args.__get(0)), ((Array) (args.__get(1)) ), haxe.lang.Runtime.toBool(args.__get(2)));
					return null;
				}
				
				case "sacrificeHeroesForSkillSlot":
				{
					this.sacrificeHeroesForSkillSlot(haxe.lang.Runtime.toInt(args.__get(0)), ((Array) (args.__get(1)) ), haxe.lang.Runtime.toBool(args.__get(2)));
					return null;
				}
				
				case "saveLayout":
				{
					this.saveLayout(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "savePaymentData":
				{
					this.savePaymentData(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "sellExpertiseCard":
				{
					this.sellExpertiseCard(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "sellHeroAbilityCard":
				{
					this.sellHeroAbilityCard(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toInt(args.__get(2)));
					return null;
				}
				
				case "sellMapItem":
				{
					this.sellMapItem(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				// Reads the time zone offset as an int; see the handler for the session work it
				// triggers.
				case "sessionStart":
				{
					this.sessionStart(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "setActiveBaseSkin":
				{
					this.setActiveBaseSkin(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "setActiveSkinBonus":
				{
					this.setActiveSkinBonus(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "setBattleReportBattleReward":
				{
					this.setBattleReportBattleReward(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "setCellBattleReward":
				{
					this.setCellBattleReward(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "setClanWarHero":
				{
					this.setClanWarHero(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toInt(args.__get(2)));
					return null;
				}
				
				// Reads attackId, squadId, unitId and spendReal and forwards them unchanged to the
				// clan module.
				case "setClanWarUnits":
				{
					this.setClanWarUnits(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toString(args.__get(2)), haxe.lang.Runtime.toBool(args.__get(3)));
					return null;
				}
				
				// The data argument at index 1 may be null, in which case the stored advice has no
				// data field.
				case "setCurrentAdviceId":
				{
					this.setCurrentAdviceId(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toString(args.__get(1)));
					return null;
				}
				
				// Two parallel Arrays of ability ids and levels; the handler checks that their
				// lengths match.
				case "setHeroAbilitiesInSlots":
				{
					this.setHeroAbilitiesInSlots(haxe.lang.Runtime.toInt(args.__get(0)), ((Array) (args.__get(1)) ), ((Array) (args.__get(2)) ));
					return null;
				}
				
				case "setInformersBaseFirstShown":
				{
					this.setInformersBaseFirstShown();
					return null;
				}
				
				case "setInformersEventFirstShown":
				{
					this.setInformersEventFirstShown();
					return null;
				}
				
				case "setNpcChainHero":
				{
					this.setNpcChainHero(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toInt(args.__get(2)));
					return null;
				}
				
				// Reads eventId, squadId, unitDefId and spendReal.
				case "setNpcChainSquadUnits":
				{
					this.setNpcChainSquadUnits(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toString(args.__get(2)), haxe.lang.Runtime.toBool(args.__get(3)));
					return null;
				}
				
				case "setPlayerName":
				{
					this.setPlayerName(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "setRareSkill":
				{
					this.setRareSkill(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "setRegion":
				{
					this.setRegion(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "setSkillIntoSlot":
				{
					this.setSkillIntoSlot(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)));
					return null;
				}
				
				case "setTrackingId":
				{
					this.setTrackingId(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toString(args.__get(1)));
					return null;
				}
				
				case "setTutorialNpcChainSquadUnits":
				{
					// Reads six arguments in the order eventId, squadId, groundLevel, numUnits,
					// unitDefId and spendReal.
					this.setTutorialNpcChainSquadUnits(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toInt(args.__get(2)), haxe.lang.Runtime.toInt(args.__get(3)), haxe.lang.Runtime.toString(args.__get(4)), haxe.lang.Runtime.toBool(args.__get(5)));
					return null;
				}
				
				case "setUpChainEventDifficulty":
				{
					this.setUpChainEventDifficulty(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toString(args.__get(1)));
					return null;
				}
				
				case "skipClanChatTutorial":
				{
					this.skipClanChatTutorial();
					return null;
				}
				
				case "skipMissionStageQuest":
				{
					this.skipMissionStageQuest(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "skipTutorStage":
				{
					this.skipTutorStage();
					return null;
				}
				
				case "spawnEnemy":
				{
					this.spawnEnemy();
					return null;
				}
				
				case "speedUpActionUpgrade":
				{
					this.speedUpActionUpgrade(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "speedUpHeroDeath":
				{
					this.speedUpHeroDeath(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "speedUpMapItemBuilding":
				{
					this.speedUpMapItemBuilding(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "speedUpMapItemUpgrade":
				{
					this.speedUpMapItemUpgrade(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "speedUpMineUpgrade":
				{
					this.speedUpMineUpgrade(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "speedUpTraining":
				{
					this.speedUpTraining(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "speedUpUnitUpgrade":
				{
					this.speedUpUnitUpgrade(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "spendExpertiseCards":
				{
					this.spendExpertiseCards(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)));
					return null;
				}
				
				// The upgrade start commands read a definition id or item id, followed by
				// instantly and spendReal.
				case "startActionUpgrade":
				{
					this.startActionUpgrade(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)), haxe.lang.Runtime.toBool(args.__get(2)));
					return null;
				}
				
				case "startBattleReportBattle":
				{
					this.startBattleReportBattle(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				case "startCellBattle":
				{
					this.startCellBattle(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				case "startChainEvent":
				{
					this.startChainEvent(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "startClanWarFirstPeriodBattle":
				{
					this.startClanWarFirstPeriodBattle(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				case "startContract":
				{
					this.startContract(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				case "startLockHeroTutorial":
				{
					this.startLockHeroTutorial();
					return null;
				}
				
				case "startMapItemUpgrade":
				{
					this.startMapItemUpgrade(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)), haxe.lang.Runtime.toBool(args.__get(2)));
					return null;
				}
				
				case "startMineUpgrade":
				{
					this.startMineUpgrade(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)), haxe.lang.Runtime.toBool(args.__get(2)));
					return null;
				}
				
				case "startMissionStageQuest":
				{
					this.startMissionStageQuest(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toString(args.__get(1)));
					return null;
				}
				
				// Reads eventId, cellId and spendReal.
				case "startNpcChainBattle":
				{
					this.startNpcChainBattle(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toString(args.__get(1)), haxe.lang.Runtime.toBool(args.__get(2)));
					return null;
				}
				
				case "startTutorialStage":
				{
					this.startTutorialStage(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)));
					return null;
				}
				
				case "startUnitUpgrade":
				{
					this.startUnitUpgrade(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)), haxe.lang.Runtime.toBool(args.__get(2)));
					return null;
				}
				
				case "startWatchVideoAd":
				{
					this.startWatchVideoAd(haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toString(args.__get(1)));
					return null;
				}
				
				// Reads six ints: id, x and y of the first item, then the same three for the
				// second.
				case "swapMapItems":
				{
					this.swapMapItems(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toInt(args.__get(2)), haxe.lang.Runtime.toInt(args.__get(3)), haxe.lang.Runtime.toInt(args.__get(4)), haxe.lang.Runtime.toInt(args.__get(5)));
					return null;
				}
				
				case "tickHeroDeath":
				{
					this.tickHeroDeath(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "tickTemporaryBuffCellCooldown":
				{
					this.tickTemporaryBuffCellCooldown(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "tickTournamentEnd":
				{
					this.tickTournamentEnd();
					return null;
				}
				
				case "tryApplyBattleResult":
				{
					this.tryApplyBattleResult();
					return null;
				}
				
				case "tryResetClanDonateResourcesLimit":
				{
					this.tryResetClanDonateResourcesLimit();
					return null;
				}
				
				case "unlockNpcChain":
				{
					this.unlockNpcChain(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "updateAllSquads":
				{
					this.updateAllSquads();
					return null;
				}
				
				case "updateCellLevel":
				{
					this.updateCellLevel(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				// Reads the slot id and the two flags needAvailableToAddCheck and speedUp.
				case "updateContract":
				{
					this.updateContract(haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)), haxe.lang.Runtime.toBool(args.__get(2)));
					return null;
				}
				
				case "updateContracts":
				{
					this.updateContracts();
					return null;
				}
				
				case "updateDailyRewardsChain":
				{
					this.updateDailyRewardsChain();
					return null;
				}
				
				case "updateMineLevel":
				{
					this.updateMineLevel(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "updateMissions":
				{
					this.updateMissions();
					return null;
				}
				
				case "updateNpcChainSquads":
				{
					this.updateNpcChainSquads(haxe.lang.Runtime.toString(args.__get(0)));
					return null;
				}
				
				case "updateNpcChains":
				{
					this.updateNpcChains();
					return null;
				}
				
				case "updateUnits":
				{
					this.updateUnits(haxe.lang.Runtime.toInt(args.__get(0)));
					return null;
				}
				
				case "useServices":
				{
					this.useServices();
					return null;
				}
				
				case "wipeProgressOnInformersBase":
				{
					this.wipeProgressOnInformersBase();
					return null;
				}
				
				// Every name not matched above ends here; the exception text carries the name, so
				// the failing command can be identified.
				default:
				{
					 throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat("Unknown command ", name));
				}
				
			}
			
		}
		
		/// <summary>
		/// Runs the start-of-session housekeeping. The session counter is read, and the first
		/// session (count 0) initializes ownership data for the player's own global map cells. The
		/// counter is then written back incremented: with no stored value, 1 is stored; a stored 4
		/// becomes 5. A fixed series of module updates follows, all using commandTime and the same
		/// storage, so moving a call changes what the later calls observe.
		/// </summary>
		public virtual void sessionStart(int tzOffset) {
			object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			// tzOffset is written only when none is stored, so the first offset saved stays even
			// if later sessions send a different one.
			if ((self != null ? haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true) : null) == null) {
				this.context.storage._set(new Array(new object[]{"self", "tzOffset"}), ((object) (tzOffset) ));
			}
			
			object selfForSession = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			// getField_f returns a double, which is boxed here. When self is missing the value is
			// null and the count falls back to 0.
			object sessionNumber = selfForSession != null ? ((object) (haxe.lang.Runtime.getField_f(selfForSession, "sessionNumber", 294139583, true)) ) : null;
			int sessionCount = sessionNumber != null ? haxe.lang.Runtime.toInt(sessionNumber) : 0;
			// Only the first session triggers the global map cell initialization.
			if (sessionCount == 0) {
				this.context.modules.globalMap.initOwnCellsPlayerId();
			}
			
			// Written after the first-session check, so that check sees the value before the
			// increment.
			this.context.storage._set(new Array(new object[]{"self", "sessionNumber"}), ((object) ((sessionCount + 1)) ));
			this.context.modules.clan.clearExpiredClanJoinCooldowns(this.commandTime);
			this.context.modules.inbox.deleteOldMessages(this.commandTime);
			this.context.modules.chests.updateFreeChests(this.commandTime);
			this.context.modules.dailyRewardsChain.updateDailyRewardChain(this.commandTime);
			this.context.modules.sales.updateSales(this.commandTime);
			this.context.modules.sales.updateResourceSales(this.commandTime);
			this.context.modules.timeZone.updateDailySession(this.commandTime);
			this.context.modules.missions.updateMissions(this.commandTime);
			this.context.modules.contracts.updateContracts(this.commandTime);
			this.context.modules.heroAbilities.checkHeroesAbilitySlots();
			// finalizeBattle and the battle report check run before tryApplyBattleResult, so
			// applying the stored result sees the state they leave.
			this.context.modules.battle.finalizeBattle(this.commandTime);
			this.context.modules.battleReports.checkBattleReportCells();
			this.context.modules.tournament.processTournamentStart(this.commandTime);
			this.context.modules.ads.updateLastReward(this.commandTime);
			this.tryApplyBattleResult();
			this.context.modules.npcChain.updateChains(this.commandTime);
			this.context.modules.eventLottery.cleanup(this.commandTime);
			// The tutorial hook runs last, after all other session updates.
			this.context.modules.tutorial.sessionStart();
		}
		
		/// <summary>
		/// Applies a stored self.lastBattleResult only while isPrimaryOwnedMap is true. On any
		/// other map the result stays in storage until a later call happens on the primary map.
		/// applyLastBattleResult deletes the stored result, so each result is applied once.
		/// </summary>
		public virtual void tryApplyBattleResult() {
			if (this.context.modules.map.isPrimaryOwnedMap()) {
				object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object result = self != null ? haxe.lang.Runtime.getField(self, "lastBattleResult", 1339677611, true) : null;
				
				if (result != null) {
					this.applyLastBattleResult(result);
				}
				
			}
		}
		
		/// <summary>
		/// Forwards hero id and card count unchanged; no count check is made here.
		/// </summary>
		public virtual void spendExpertiseCards(int heroId, int cardsCount) {
			this.context.modules.heroExpertise.spendExpertiseCards(heroId, cardsCount);
		}
		
		public virtual void updateNpcChainSquads(string eventId) {
			this.context.modules.npcChain.updateSquads(eventId);
		}
		
		/// <summary>
		/// The same updateChains call that sessionStart makes, exposed as a command of its own.
		/// </summary>
		public virtual void updateNpcChains() {
			this.context.modules.npcChain.updateChains(this.commandTime);
		}
		
		public virtual void setUpChainEventDifficulty(string eventId, string difficulty) {
			this.context.modules.npcChain.setUpChainEventDifficulty(eventId, difficulty);
		}
		
		/// <summary>
		/// Passes the reward id with commandTime to collectChainReward.
		/// </summary>
		public virtual void collectNpcChainReward(string rewardId) {
			this.context.modules.npcChain.collectChainReward(rewardId, this.commandTime);
		}
		
		public virtual void postNpcChainInboxMessage() {
			this.context.modules.npcChain.postNpcChainInboxMessage(this.commandTime);
		}
		
		/// <summary>
		/// Forwards to npcChain.updateRecovertPacks with commandTime. The command name and the
		/// module method name differ, so search for both when tracing this path.
		/// </summary>
		public virtual void checkNpcChainsCharge() {
			this.context.modules.npcChain.updateRecovertPacks(this.commandTime);
		}
		
		/// <summary>
		/// Restores an npc chain event's squads, either for the real resource or through the
		/// tutorial. With spendReal, the cost from getReallRecoverCost is spent as "real" with an
		/// NpcChain reason tagged TroopRestore; the reason records cell, event id, score points,
		/// stage index, difficulty and quest id. Without spendReal, the npcChainRecover0 tutorial
		/// stage is marked done. Both paths then call recoverSquads with the same spendReal flag.
		/// </summary>
		public virtual void recoverNpcChainsSquads(string eventId, bool spendReal) {
			if (spendReal) {
				int cost = this.context.modules.npcChain.queries.getReallRecoverCost(eventId);
				object @event = this.context.modules.npcChain.queries.getEvent(eventId);
				object score = this.context.modules.npcChain.queries.getEventScore(eventId);
				// The stage index becomes a string by concatenation with an empty string; for
				// example, index 3 becomes "3".
				string stage = haxe.lang.Runtime.concat("", haxe.lang.Runtime.toString(((object) (this.context.modules.npcChain.queries.getCurrentStageIndex(eventId)) )));
				string cellId = this.context.modules.npcChain.queries.getCurrentCellId(eventId);
				string difficulty = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(@event, "difficulty", 1200508475, true));
				// Score points are read as a double and cast to int, which truncates; for example,
				// 152.7 becomes 152.
				ResourceChangeReason reason = ResourceChangeReason.NpcChain("TroopRestore", cellId, eventId, ((object) ((int) (haxe.lang.Runtime.getField_f(score, "points", 1999508003, true)) )), stage, difficulty, this.context.modules.npcChain.queries.getNpcChainQuestId(eventId));
				// If spendResources throws, recoverSquads below is never reached.
				this.context.modules.player.spendResources(haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (cost) )), reason, false, null);
			}
			 else {
				// Free path: the recovery is tied to the tutorial stage npcChainRecover0 instead
				// of a resource cost.
				evtedor.modules.TutorialModule tutorial = this.context.modules.tutorial;
				string stageId = "npcChainRecover0";
				object tutorialSelf = haxe.lang.Runtime.getField(tutorial.context.storage.data, "self", 1280347020, true);
				string currentStage = tutorialSelf != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tutorialSelf, "tutorialStage", 1499459136, true)) : null;

				// The current stage is cleared only when it is this exact stage, so an unrelated
				// stage in progress is left alone.
				if (currentStage != null && currentStage == stageId) {
					tutorial.context.storage._delete(new Array(new object[]{"self", "tutorialStage"}));
				}
				
				// Marked done unconditionally, so repeating the free path simply writes true
				// again.
				tutorial.context.storage._set(new Array(new object[]{"self", "tutorialStagesDone", stageId}), ((object) (true) ));
			}
			
			this.context.modules.npcChain.recoverSquads(eventId, spendReal, this.commandTime);
		}
		
		/// <summary>
		/// A null or empty region falls back to commonVariables.defaultRegion from defs, so an
		/// empty string is not stored from this path. Any other value is stored as given under
		/// self.player.region.
		/// </summary>
		public virtual void setRegion(string region) {
			string useRegion = (((region != null) && (region.Length > 0))) ? (region) : (haxe.lang.Runtime.toString(this.context.defs._get(new Array(new object[]{"commonVariables", "defaultRegion"}))));
			this.context.storage._set(new Array(new object[]{"self", "player", "region"}), ((object) (useRegion) ));
		}
		
		/// <summary>
		/// Writes true; no handler in this class sets the flag back.
		/// </summary>
		public virtual void acceptTermsOfUse() {
			this.context.storage._set(new Array(new object[]{"self", "isTermsOfUseAccepted"}), ((object) (true) ));
		}
		
		/// <summary>
		/// Applies damage to map items for the cell named in map.cellId. The map must have a
		/// cellId, a mineUpgrades entry for that cell and an items table; otherwise it throws a
		/// "Value is null" error. Every item whose key is not in the entry's newItems gets
		/// applyBuildingDamage with remaining health 0, the maximum damage. Items listed in
		/// newItems are left as they are. The mineUpgrades entry is deleted at the end, so a second
		/// call for the same cell throws.
		/// </summary>
		public virtual void applyMineCapture() {
			object map = haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
			string mapCellId = map != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(map, "cellId", 75664925, true)) : null;

			if (mapCellId == null) {
				 throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:175: characters 22-60)");
			}

			string cellId = mapCellId;

			object mapForUpgrades = haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
			object mineUpgrades = mapForUpgrades != null ? haxe.lang.Runtime.getField(mapForUpgrades, "mineUpgrades", 1962387978, true) : null;
			object mineUpgrade = mineUpgrades != null ? haxe.root.Reflect.@field(mineUpgrades, cellId) : null;

			if (mineUpgrade == null) {
				 throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:176: characters 24-76)");
			}

			object oldUpgradeState = mineUpgrade;

			object mapForItems = haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
			object mapItems = mapForItems != null ? haxe.lang.Runtime.getField(mapForItems, "items", 1108126720, true) : null;

			if (mapItems == null) {
				 throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:178: characters 24-61)");
			}

			object items = mapItems;

			int index = 0;

			Array baseKeys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);

			while (index < baseKeys.length) {
				string k = haxe.lang.Runtime.toString(baseKeys.__get(index));

				index++;

				// hasField on newItems decides each key. An item key present there, whatever its
				// value, is spared.
				if (!haxe.root.Reflect.hasField(haxe.lang.Runtime.getField(oldUpgradeState, "newItems", 1700196224, true), k)) {
					// Remaining health 0 gives health 0 in applyBuildingDamage, so the damage
					// state ends a full restoreDuration after commandTime.
					this.applyBuildingDamage(haxe.root.Reflect.@field(items, k), 0);
				}
				
			}

			// Deleted last, so a throw during the loop leaves the upgrade entry in storage.
			this.context.storage._delete(new Array(new object[]{"map", "mineUpgrades", cellId}));
		}
		
		/// <summary>
		/// Walks the keys of result.damage, looks each one up in map.items, and applies the stored
		/// value as that item's remaining health. A key with no matching item, or with a null
		/// value, is skipped without error. map.items is re-read from storage on every iteration,
		/// so earlier writes in the loop are visible to later lookups. Afterwards
		/// self.lastBattleResult is deleted, so the same result cannot be applied twice.
		/// </summary>
		public virtual void applyLastBattleResult(object result) {
			int index = 0;

			Array baseKeys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(haxe.lang.Runtime.getField(result, "damage", 501518447, true));

			while (index < baseKeys.length) {
				string k = haxe.lang.Runtime.toString(baseKeys.__get(index));

				index++;

				object map = haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				object items = map != null ? haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null;
				object item = items != null ? haxe.root.Reflect.@field(items, k) : null;

				if (item != null && haxe.root.Reflect.@field(haxe.lang.Runtime.getField(result, "damage", 501518447, true), k) != null) {
					// The value is passed as remaining health, not as damage dealt. 10000 gives a
					// restore time of 0 and 0 gives the full restoreDuration; see
					// applyBuildingDamage.
					this.applyBuildingDamage(item, haxe.lang.Runtime.toInt(haxe.root.Reflect.@field(haxe.lang.Runtime.getField(result, "damage", 501518447, true), k)));
				}
				
			}

			this.context.storage._delete(new Array(new object[]{"self", "lastBattleResult"}));
		}
		
		/// <summary>
		/// Turns a remaining health value into a damage state with a restore timer. Health is
		/// remainingHealth divided by 10000, rounded to two decimals, and the restore time is
		/// restoreDuration times (1 - health). Example with restoreDuration 3600: 2500 gives 0.25
		/// and 2700; 3333 gives 0.33 and about 2412; 0 gives 3600. The stored damageState holds
		/// commandTime, commandTime plus that duration (read back as endTime by
		/// clearMapItemDamage), and the raw remainingHealth.
		/// </summary>
		public virtual void applyBuildingDamage(object item, int remainingHealth) {
			// The definition is looked up under mapItems by the item's defId, and a missing
			// definition throws.
			object itemDef = this.context.defs._get(new Array(new object[]{"mapItems", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));

			if (itemDef == null) {
				 throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:198: characters 19-64)");
			}

			// levels is indexed by the item's level, read as a double and truncated to int, so
			// level 0 reads the first entry.
			int healthLevel = (int) (haxe.lang.Runtime.getField_f(((Array) (haxe.lang.Runtime.getField(itemDef, "levels", 609205871, true)) ).__get((int) (haxe.lang.Runtime.getField_f(item, "level", 1919096196, true))), "health", 2097555612, true));

			// A level with health 0 gets no damage state; the method returns before anything is
			// written.
			if (healthLevel == 0) {
				return;
			}

			// Adding 0.5 before Floor rounds half up at two decimals. Values above 10000 give
			// health above 1; for example, 12345 gives 1.23 and a negative restore time.
			double health = (double) (System.Math.Floor(remainingHealth / 10000.0 * 100 + 0.5) / 100.0);

			double totalDamageTime = haxe.lang.Runtime.getField_f(((Array) (haxe.lang.Runtime.getField(itemDef, "levels", 609205871, true)) ).__get((int) (haxe.lang.Runtime.getField_f(item, "level", 1919096196, true))), "restoreDuration", 1874669762, true) * (1 - health);

			// The write goes to the key built from the item's own itemId field, converted to a
			// string, rather than to the key the caller used to find the item.
			this.context.storage._set(new Array(new object[]{"map", "items", haxe.root.Std.@string(((object) ((int) (haxe.lang.Runtime.getField_f(item, "itemId", 151629774, true))) )), "damageState"}), ((object) (new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{
				99632527, 
				790726024, 
				1787203203
			}, new double[]{this.commandTime, this.commandTime + totalDamageTime, ((double) (remainingHealth) )})) ));
		}
		
		/// <summary>
		/// Same paid path as recoverNpcChainsSquads, again costed by getReallRecoverCost, but with
		/// the reason tagged TroopChange. Without spendReal nothing is spent and no tutorial stage
		/// is touched. lockEvent receives spendReal either way.
		/// </summary>
		public virtual void lockNpcChain(string eventId, bool spendReal) {
			if (spendReal) {
				int cost = this.context.modules.npcChain.queries.getReallRecoverCost(eventId);
				object @event = this.context.modules.npcChain.queries.getEvent(eventId);
				object score = this.context.modules.npcChain.queries.getEventScore(eventId);
				string stage = haxe.lang.Runtime.concat("", haxe.lang.Runtime.toString(((object) (this.context.modules.npcChain.queries.getCurrentStageIndex(eventId)) )));
				string cellId = this.context.modules.npcChain.queries.getCurrentCellId(eventId);
				string difficulty = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(@event, "difficulty", 1200508475, true));
				ResourceChangeReason reason = ResourceChangeReason.NpcChain("TroopChange", cellId, eventId, ((object) ((int) (haxe.lang.Runtime.getField_f(score, "points", 1999508003, true)) )), stage, difficulty, this.context.modules.npcChain.queries.getNpcChainQuestId(eventId));
				this.context.modules.player.spendResources(haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (cost) )), reason, false, null);
			}
			
			this.context.modules.npcChain.lockEvent(eventId, spendReal, this.commandTime);
		}
		
		/// <summary>
		/// Forwards the event id with commandTime; this handler spends nothing.
		/// </summary>
		public virtual void unlockNpcChain(string eventId) {
			this.context.modules.npcChain.unlockEvent(eventId, this.commandTime);
		}
		
		/// <summary>
		/// Assigns a hero to a squad of an npc chain event, or clears the assignment. A negative
		/// heroId deletes the squad's heroId and returns, so -1 works as removal. Otherwise
		/// checkHeroes must have no entry for the hero's id string, or the call throws. The hero is
		/// then passed to removeHeroFromNpcChainEvents before setSquadHero stores it on this squad
		/// under its string id.
		/// </summary>
		public virtual void setNpcChainHero(string eventId, int squadId, int heroId) {
			// Changes are refused only while the event is both started and not locked; a locked
			// event, or one not yet started, accepts them.
			if (this.context.modules.npcChain.queries.isEventStarted(eventId) && !this.context.modules.npcChain.queries.isEventLocked(eventId)) {
				 throw haxe.lang.HaxeException.wrap("You can\'t change hero at started event.");
			}
			
			if (heroId < 0) {
				// Squad ids are stored as string keys; for example, squad 2 is stored under "2".
				this.context.storage._delete(new Array(new object[]{"self", "npcChains", eventId, "squads", haxe.root.Std.@string(((object) (squadId) )), "heroId"}));
				return;
			}
			
			// checkHeroes is keyed by hero id string. Any non-null entry, whatever its text,
			// blocks the assignment.
			if (haxe.lang.Runtime.toString(haxe.root.Reflect.@field(this.context.modules.npcChain.queries.checkHeroes(eventId), haxe.root.Std.@string(((object) (heroId) )))) != null) {
				 throw haxe.lang.HaxeException.wrap("Attempt to set unavailable hero.");
			}
			
			this.context.modules.heroes.removeHeroFromNpcChainEvents(heroId);
			this.context.modules.npcChain.setSquadHero(eventId, squadId, haxe.root.Std.@string(((object) (heroId) )));
		}
		
		/// <summary>
		/// Fills a squad of an npc chain event with one unit type and charges for the full count.
		/// The unit must pass canUseUnit for the event, and the unit definition must exist under
		/// units in defs. maxCount comes from calculateUnitCapacity. The cost is the buyCost at the
		/// player's researched unit level combined with maxCount through ResourceTools.mul, and it
		/// is spent with a ClanSquadRecruit reason before setSquadUnits records the squad.
		/// </summary>
		public virtual void setNpcChainSquadUnits(string eventId, int squadId, string unitDefId, bool spendReal) {
			if (!this.context.modules.npcChain.queries.canUseUnit(eventId, unitDefId)) {
				 throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("Attempt to hire unavailable unit for npcChainEvent. EventId: ", eventId), " unitDefId: "), unitDefId));
			}
			
			object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object squads = self != null ? haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null;
			object squad = squads != null ? haxe.root.Reflect.@field(squads, haxe.root.Std.@string(((object) (squadId) ))) : null;
			object groundLevel = squad != null ? ((object) (haxe.lang.Runtime.getField_f(squad, "trainingGroundLevel", 1854885251, true)) ) : null;

			// The training ground level is read from the player's own self.squads entry with the
			// same id. A squad id with no matching player squad therefore throws here, whatever
			// the event's squads hold.
			if (groundLevel == null) {
				 throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:246: characters 27-95)");
			}

			int trainingGroundLevel = haxe.lang.Runtime.toInt(groundLevel);

			object unitDef = this.context.defs._get(new Array(new object[]{"units", unitDefId}));

			if (unitDef == null) {
				 throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:247: characters 23-64)");
			}

			int maxCount = this.context.modules.units.calculateUnitCapacity(trainingGroundLevel, unitDef);

			// The level used for buyCost is the research level of this unit type, not the training
			// ground level.
			object cost = ResourceTools.mul(haxe.lang.Runtime.getField(((Array) (haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true)) ).__get(this.context.modules.research.queries.getUnitLevel(unitDefId)), "buyCost", 185780403, true), maxCount);

			// spendReal is passed through to spendResources, and setSquadUnits runs only if the
			// spend returns normally.
			this.context.modules.player.spendResources(cost, ResourceChangeReason.ClanSquadRecruit(unitDefId), spendReal, null);
			this.context.modules.npcChain.setSquadUnits(eventId, squadId, unitDefId, trainingGroundLevel, maxCount, spendReal);
		}
		
		/// <summary>
		/// Throws unless a tutorial stage is currently set; otherwise it runs setNpcChainSquadUnits
		/// with eventId, squadId, unitDefId and spendReal.
		/// </summary>
		public virtual void setTutorialNpcChainSquadUnits(string eventId, int squadId, int groundLevel, int numUnits, string unitDefId, bool spendReal) {
			object tutorialSelf = haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);

			if ((tutorialSelf != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tutorialSelf, "tutorialStage", 1499459136, true)) : null) == null) {
				 throw haxe.lang.HaxeException.wrap("Attempt to set tutorial squad units outside of tutorial.");
			}

			this.setNpcChainSquadUnits(eventId, squadId, unitDefId, spendReal);
		}
		
		/// <summary>
		/// Renames the player and reports the change as a client event. A missing stored name
		/// counts as the empty string. If a name already exists but renamesCount is absent,
		/// renamesCount is first set to 1; a player with no name yet leaves it absent. The new name
		/// must differ from the current one, otherwise the method throws. Then the rename cost is
		/// charged, a NameChanged event is queued, and updateName runs.
		/// </summary>
		public virtual void setPlayerName(string name) {
			object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object player = self != null ? haxe.lang.Runtime.getField(self, "player", 934865761, true) : null;
			string storedName = player != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(player, "name", 1224700491, true)) : null;
			string curName = storedName != null ? storedName : "";

			bool needSet = false;

			if (curName != "") {
				object selfForRenames = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object playerForRenames = selfForRenames != null ? haxe.lang.Runtime.getField(selfForRenames, "player", 934865761, true) : null;
				needSet = (playerForRenames != null ? haxe.lang.Runtime.getField(playerForRenames, "renamesCount", 1199903066, true) : null) == null;
			}

			// This write happens before the same-name check, so it is already in storage when that
			// check throws.
			if (needSet) {
				this.context.storage._set(new Array(new object[]{"self", "player", "renamesCount"}), ((object) (1) ));
			}
			
			// Compares against the stored name; for a player with no name yet, an empty new name
			// also throws.
			if (name == curName) {
				 throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("Попытка сменить имя на такое же, как и было: ", name), "."));
			}
			
			// A cost of 0 or less charges nothing, but the cost is still reported in the client
			// event below.
			int cost = this.context.modules.player.playerQueries.nextRenameCost();
			if (cost > 0) {
				this.context.modules.player.spendResources(haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (cost) )), ResourceChangeReason.ChangeName, false, null);
			}
			
			// Read after spending and before updateName, so the event carries whatever
			// renamesCount is stored at that moment, or 0 when absent.
			object selfAfter = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object playerAfter = selfAfter != null ? haxe.lang.Runtime.getField(selfAfter, "player", 934865761, true) : null;
			object renamesCount = playerAfter != null ? haxe.lang.Runtime.getField(playerAfter, "renamesCount", 1199903066, true) : null;

			this.context.modules.transaction.changes.push(evtedor.core.Change.ClientEvent(evtedor.client.ClientEvent.NameChanged(curName, name, renamesCount != null ? haxe.lang.Runtime.toInt(renamesCount) : 0, cost)));

			// updateName runs last, after the event has been queued with both the old and the new
			// name.
			this.context.modules.player.updateName(name);
		}
		
		/// <summary>
		/// Stores the campaign id and source as given, null included, overwriting any earlier
		/// values.
		/// </summary>
		public virtual void setTrackingId(string id, string source) {
			this.context.storage._set(new Array(new object[]{"self", "appsFlyerCampaign"}), ((object) (id) ));
			this.context.storage._set(new Array(new object[]{"self", "appsFlyerSource"}), ((object) (source) ));
		}
		
		/// <summary>
		/// Marks the current tutorial stage done and clears it, then calls releaseTutorStage. With
		/// no current stage, only releaseTutorStage runs. The stage is read once through
		/// this.context and again through the tutorial module's context, and clearing happens only
		/// when both reads agree.
		/// </summary>
		public virtual void skipTutorStage() {
			object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			string stage = self != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(self, "tutorialStage", 1499459136, true)) : null;

			if (stage != null) {
				evtedor.modules.TutorialModule tutorial = this.context.modules.tutorial;
				object tutorialSelf = haxe.lang.Runtime.getField(tutorial.context.storage.data, "self", 1280347020, true);
				string currentStage = tutorialSelf != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tutorialSelf, "tutorialStage", 1499459136, true)) : null;

				if (currentStage != null && currentStage == stage) {
					tutorial.context.storage._delete(new Array(new object[]{"self", "tutorialStage"}));
				}
				
				tutorial.context.storage._set(new Array(new object[]{"self", "tutorialStagesDone", stage}), ((object) (true) ));
			}
			
			this.context.modules.tutorial.releaseTutorStage();
		}
		
		/// <summary>
		/// With force the stage goes to the top of the tutorial queue; otherwise it goes to the
		/// bottom.
		/// </summary>
		public virtual void startTutorialStage(string stageId, bool force) {
			this.context.modules.tutorial.setTutorStage(stageId, ((force) ? (evtedor.modules.TutorialPriority.atTopOfQueue) : (evtedor.modules.TutorialPriority.atBottomOfQueue)));
		}
		
		/// <summary>
		/// Removes an item's damageState once its timer has run out. It throws when the item has no
		/// damage state, and when commandTime is still before endTime. A commandTime equal to
		/// endTime passes. Example: endTime 5000 with commandTime 4999 throws; with 5000 the state
		/// is deleted.
		/// </summary>
		public virtual void clearMapItemDamage(int itemId) {
			object map = haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
			object items = map != null ? haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null;
			object item = items != null ? haxe.root.Reflect.@field(items, haxe.root.Std.@string(((object) (itemId) ))) : null;
			object itemDamageState = item != null ? haxe.lang.Runtime.getField(item, "damageState", 1684497186, true) : null;

			if (itemDamageState == null) {
				 throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:295: characters 27-84)");
			}

			object damageState = itemDamageState;

			if (this.commandTime < haxe.lang.Runtime.getField_f(damageState, "endTime", 790726024, true)) {
				 throw haxe.lang.HaxeException.wrap("попытка удалить состояние повреждения здания раньше времени!");
			}
			
			this.context.storage._delete(new Array(new object[]{"map", "items", haxe.root.Std.@string(((object) (itemId) )), "damageState"}));
		}
		
		/// <summary>
		/// Places a new item by coordinates with a null slot. buyMapItemInSlot passes a slot id
		/// instead, with x and y fixed at 0.
		/// </summary>
		public virtual void buyMapItem(string defId, int x, int y, bool spendReal) {
			this.context.modules.map.createItem(this.commandTime, defId, x, y, spendReal, null);
		}
		
		public virtual void buyMapItemInSlot(string defId, string slotId, bool spendReal) {
			this.context.modules.map.createItem(this.commandTime, defId, 0, 0, spendReal, slotId);
		}
		
		/// <summary>
		/// Calls finishCreateItem with false. speedUpMapItemBuilding makes the same call with true,
		/// so the two commands differ only in that flag.
		/// </summary>
		public virtual void finishMapItemBuilding(int itemId) {
			this.context.modules.map.finishCreateItem(this.commandTime, itemId, false);
		}
		
		public virtual void abortMapItemBuilding(int itemId) {
			this.context.modules.map.abortCreateItem(this.commandTime, itemId);
		}
		
		public virtual void speedUpMapItemBuilding(int itemId) {
			this.context.modules.map.finishCreateItem(this.commandTime, itemId, true);
		}
		
		/// <summary>
		/// Deletion goes straight to deleteItem without commandTime.
		/// </summary>
		public virtual void sellMapItem(int itemId) {
			this.context.modules.map.deleteItem(itemId);
		}
		
		/// <summary>
		/// moveItem and swapItems receive the mapStorage module as their first argument.
		/// </summary>
		public virtual void moveMapItem(int itemId, int x, int y) {
			this.context.modules.map.moveItem(this.context.modules.mapStorage, itemId, x, y);
		}
		
		public virtual void swapMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2) {
			this.context.modules.map.swapItems(this.context.modules.mapStorage, itemId1, x1, y1, itemId2, x2, y2);
		}
		
		public virtual void expireMapItem(int itemId) {
			this.context.modules.map.expireItem(this.commandTime, itemId);
		}
		
		public virtual void removeExpiringMapItem(int itemId) {
			this.context.modules.map.removeExpiringItem(itemId);
		}
		
		public virtual void collectResource(int itemId) {
			this.context.modules.map.collectResource(this.commandTime, itemId);
		}
		
		/// <summary>
		/// instantly and spendReal are passed to setUpgradeState in that order, after commandTime
		/// and the item id.
		/// </summary>
		public virtual void startMapItemUpgrade(int itemId, bool instantly, bool spendReal) {
			this.context.modules.map.setUpgradeState(this.commandTime, itemId, instantly, spendReal);
		}
		
		/// <summary>
		/// As with building, finish and speed up share finishUpgrade and differ only in the last
		/// flag.
		/// </summary>
		public virtual void finishMapItemUpgrade(int itemId) {
			this.context.modules.map.finishUpgrade(this.commandTime, itemId, false);
		}
		
		public virtual void abortMapItemUpgrade(int itemId) {
			this.context.modules.map.abortUpgrade(this.commandTime, itemId);
		}
		
		public virtual void speedUpMapItemUpgrade(int itemId) {
			this.context.modules.map.finishUpgrade(this.commandTime, itemId, true);
		}
		
		/// <summary>
		/// Saving goes through the module's layoutManager, while loading calls the module directly.
		/// </summary>
		public virtual void saveLayout(int slot) {
			this.context.modules.mapLayouts.layoutManager.saveToSlot(slot);
		}
		
		public virtual void loadLayout(int slot) {
			this.context.modules.mapLayouts.loadFromSlot(slot);
		}
		
		public virtual void setActiveBaseSkin(string baseSkinId) {
			this.context.modules.baseSkins.setActiveBaseSkin(baseSkinId);
		}
		
		public virtual void setActiveSkinBonus(string baseSkinId) {
			this.context.modules.baseSkins.setActiveSkinBonus(baseSkinId);
		}
		
		public virtual void cleanNewAvailableSkins() {
			this.context.modules.baseSkins.cleanNewAvailableSkins();
		}
		
		/// <summary>
		/// Uses context.serviceProcessor, which sits outside context.modules.
		/// </summary>
		public virtual void useServices() {
			this.context.serviceProcessor.useServices(this.commandTime);
		}
		
		public virtual void changeEnemy(string cellId) {
			this.context.modules.globalMap.changeEnemy(this.commandTime, cellId);
		}
		
		/// <summary>
		/// instant maps to InstantType.ForReal, otherwise to None. After recruitUnits returns,
		/// setStrengthenTutorComplete is called.
		/// </summary>
		public virtual void recruitUnits(int groundId, string unitId, bool spendReal, bool instant) {
			this.context.modules.units.recruitUnits(groundId, unitId, spendReal, instant ? (evtedor.modules.InstantType.ForReal) : (evtedor.modules.InstantType.None), this.commandTime);
			this.context.modules.tutorial.setStrengthenTutorComplete();
		}
		
		/// <summary>
		/// Same instant mapping and the same tutorial call as recruitUnits, applied to all squads
		/// in one module call.
		/// </summary>
		public virtual void recruitUnitsToAllSquads(bool spendReal, bool instant) {
			this.context.modules.units.recruitUnitsToAllSquads(spendReal, instant ? (evtedor.modules.InstantType.ForReal) : (evtedor.modules.InstantType.None), this.commandTime);
			this.context.modules.tutorial.setStrengthenTutorComplete();
		}
		
		/// <summary>
		/// The research commands form three groups (unit, action, mine), each with start, finish,
		/// speed up and abort. All of them forward commandTime and the definition id.
		/// </summary>
		public virtual void startUnitUpgrade(string unitDefId, bool instantly, bool spendReal) {
			this.context.modules.research.startUpgradeUnit(this.commandTime, unitDefId, instantly, spendReal);
		}
		
		public virtual void finishUnitUpgrade(string unitDefId) {
			this.context.modules.research.finishUpgradeUnit(this.commandTime, unitDefId);
		}
		
		public virtual void speedUpUnitUpgrade(string unitDefId) {
			this.context.modules.research.speedUpUpgradeUnit(this.commandTime, unitDefId);
		}
		
		public virtual void abortUnitUpgrade(string unitDefId) {
			this.context.modules.research.abortUpgradeUnit(this.commandTime, unitDefId);
		}
		
		public virtual void startActionUpgrade(string actionDefId, bool instantly, bool spendReal) {
			this.context.modules.research.startUpgradeAction(this.commandTime, actionDefId, instantly, spendReal);
		}
		
		public virtual void finishActionUpgrade(string actionDefId) {
			this.context.modules.research.finishUpgradeAction(this.commandTime, actionDefId);
		}
		
		public virtual void speedUpActionUpgrade(string actionDefId) {
			this.context.modules.research.speedUpUpgradeAction(this.commandTime, actionDefId);
		}
		
		public virtual void abortActionUpgrade(string actionDefId) {
			this.context.modules.research.abortUpgradeAction(this.commandTime, actionDefId);
		}
		
		public virtual void startMineUpgrade(string mineDefId, bool instantly, bool spendReal) {
			this.context.modules.research.startUpgradeMine(this.commandTime, mineDefId, instantly, spendReal);
		}
		
		public virtual void finishMineUpgrade(string mineDefId) {
			this.context.modules.research.finishUpgradeMine(this.commandTime, mineDefId);
		}
		
		public virtual void speedUpMineUpgrade(string mineDefId) {
			this.context.modules.research.speedUpUpgradeMine(this.commandTime, mineDefId);
		}
		
		public virtual void abortMineUpgrade(string mineDefId) {
			this.context.modules.research.abortUpgradeMine(this.commandTime, mineDefId);
		}
		
		public virtual void updateUnits(int groundId) {
			this.context.modules.units.updateUnits(groundId, this.commandTime);
		}
		
		/// <summary>
		/// Retreat is handled entirely by the tutorial module; no battle module call is made here.
		/// </summary>
		public virtual void battleRetreat() {
			this.context.modules.tutorial.battleRetreat();
		}
		
		public virtual void updateAllSquads() {
			this.context.modules.units.updateAllSquads(this.commandTime);
		}
		
		/// <summary>
		/// Always uses InstantType.ForReal; this command has no other instant mode.
		/// </summary>
		public virtual void speedUpTraining(int groundId) {
			this.context.modules.units.speedUpTraining(groundId, this.commandTime, evtedor.modules.InstantType.ForReal);
		}
		
		public virtual void abortTraining(int groundId) {
			this.context.modules.units.abortTraining(groundId, this.commandTime);
		}
		
		/// <summary>
		/// The battle start commands pass commandTime first, then the target id and spendReal.
		/// </summary>
		public virtual void startCellBattle(string cellId, bool spendReal) {
			this.context.modules.battle.startCellBattle(this.commandTime, cellId, spendReal);
		}
		
		public virtual void startBattleReportBattle(int battleReportId, bool spendReal) {
			this.context.modules.battle.startBattleReportBattle(this.commandTime, battleReportId, spendReal);
		}
		
		public virtual void startClanWarFirstPeriodBattle(int districtId, bool spendReal) {
			this.context.modules.battle.startClanWarFirstPeriodBattle(this.commandTime, districtId, spendReal);
		}
		
		/// <summary>
		/// Appends one action to self.currentBattle.actions, and throws when no current battle with
		/// an actions array exists. The stored array is copied with copyObjectDynamic, extended,
		/// and written back with storage._set, so the update goes through storage rather than
		/// through the stored array itself. The new entry holds name as its only string field and
		/// arg, posX, posY and time as numbers.
		/// </summary>
		public virtual void recordBattleAction(string name, double posX, double posY, int arg, int time) {
			object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object currentBattle = self != null ? haxe.lang.Runtime.getField(self, "currentBattle", 960054865, true) : null;
			Array currentActions = currentBattle != null ? ((Array) (haxe.lang.Runtime.getField(currentBattle, "actions", 1731068925, true)) ) : null;

			if (currentActions == null) {
				 throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:481: characters 34-88)");
			}

			Array actions = ((Array) (evtedor.core.CopyObject.copyObjectDynamic(currentActions)) );

			object action = new haxe.lang.DynamicObject(new int[]{1224700491}, new object[]{name}, new int[]{
				4849238, 
				1247577156, 
				1247577157, 
				1291635725
			}, new double[]{arg, posX, posY, time});

			actions.push(((object) (action) ));
			this.context.storage._set(new Array(new object[]{"self", "currentBattle", "actions"}), ((object) (actions) ));
		}
		
		public virtual void ResetNpcChainCellBattleProgress(string defId) {
			this.context.modules.npcChain.ResetNpcChainCellBattleProgress(defId);
		}
		
		public virtual void startNpcChainBattle(string eventId, string cellId, bool spendReal) {
			this.context.modules.battle.startNpcChainBattle(this.commandTime, eventId, cellId, spendReal);
		}
		
		/// <summary>
		/// Ends the current battle and notifies the tutorial; it throws when there is no current
		/// battle with actions. The actions reference is taken before endBattle, so
		/// battleEndListener gets that array even if endBattle changes currentBattle in storage.
		/// The result of endBattle is returned to the caller.
		/// </summary>
		public virtual object battleEnd(int duration) {
			object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object currentBattle = self != null ? haxe.lang.Runtime.getField(self, "currentBattle", 960054865, true) : null;
			Array currentActions = currentBattle != null ? ((Array) (haxe.lang.Runtime.getField(currentBattle, "actions", 1731068925, true)) ) : null;

			if (currentActions == null) {
				 throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:501: characters 23-77)");
			}

			Array actions = currentActions;

			object result = this.context.modules.battle.endBattle(this.commandTime, duration);

			// Called after endBattle, with the actions captured before it and the same duration.
			this.context.modules.tutorial.battleEndListener(actions, duration);
			return result;
		}
		
		/// <summary>
		/// cellOpened runs only after openCell returns, so a cell whose opening threw is not
		/// reported to the tutorial.
		/// </summary>
		public virtual void openGlobalMapCell(string cellId, bool spendReal) {
			this.context.modules.globalMap.openCell(this.commandTime, cellId, spendReal);
			this.context.modules.tutorial.cellOpened(cellId);
		}
		
		public virtual void updateMineLevel(string cellId) {
			this.context.modules.globalMap.updateMineLevel(cellId);
		}
		
		public virtual void updateCellLevel(string cellId) {
			this.context.modules.globalMap.updateCellLevel(cellId);
		}
		
		/// <summary>
		/// Passes null as the second argument of setCellBattleReward.
		/// </summary>
		public virtual void setCellBattleReward(string cellId) {
			this.context.modules.battle.setCellBattleReward(cellId, null);
		}
		
		public virtual void setBattleReportBattleReward(int battleReportId) {
			this.context.modules.battle.setBattleReportBattleReward(battleReportId);
		}
		
		public virtual void placeHero(int heroId, int x, int y) {
			this.context.modules.heroes.placeHero(this.commandTime, heroId, x, y);
		}
		
		public virtual void AddTutorialBattleCoins() {
			this.context.modules.tutorial.resourcesHelper.AddTutorialBattleCoins();
		}
		
		public virtual void AddTutorialDockWoods() {
			this.context.modules.tutorial.resourcesHelper.AddTutorialDockWoods();
		}
		
		public virtual void AddTutorialOpenCellCoins() {
			this.context.modules.tutorial.resourcesHelper.AddTutorialOpenCellCoins();
		}
		
		/// <summary>
		/// The command name mentions a training ground, but the call is setHeroToSquad with squadId
		/// then heroId.
		/// </summary>
		public virtual void addHeroToTrainingGround(int squadId, int heroId) {
			this.context.modules.heroes.setHeroToSquad(this.commandTime, squadId, heroId);
		}
		
		public virtual void moveHeroToStorage(int heroId) {
			this.context.modules.heroes.moveHeroToStorage(this.commandTime, heroId);
		}
		
		/// <summary>
		/// Always uses InstantType.ForReal.
		/// </summary>
		public virtual void speedUpHeroDeath(int heroId) {
			this.context.modules.heroes.speedUpHeroDeath(this.commandTime, heroId, evtedor.modules.InstantType.ForReal);
		}
		
		public virtual void tickHeroDeath(int heroId) {
			this.context.modules.heroes.tickHeroDeath(this.commandTime, heroId);
		}
		
		/// <summary>
		/// The chest commands pass commandTime after the definition id, or on its own for the free
		/// chest.
		/// </summary>
		public virtual void buyChest(string defId) {
			this.context.modules.chests.buyChest(defId, this.commandTime);
		}
		
		public virtual void buyChestPack(string defId) {
			this.context.modules.chests.buyChestPack(defId, this.commandTime);
		}
		
		public virtual void claimFreeChest() {
			this.context.modules.chests.claimFreeChest(this.commandTime);
		}
		
		/// <summary>
		/// obstacles.clear gets the item id and spendReal but no commandTime.
		/// </summary>
		public virtual void clearObstacle(int itemId, bool spendReal) {
			this.context.modules.obstacles.clear(itemId, spendReal);
		}
		
		/// <summary>
		/// Tribute is collected by resource type string together with commandTime.
		/// </summary>
		public virtual void collectTribute(string resType) {
			this.context.modules.globalMap.collectTribute(resType, this.commandTime);
		}
		
		public virtual string collectSubscriptionReward() {
			return this.context.modules.offers.collectSubscriptionReward(this.commandTime);
		}
		
		public virtual void collectDockResources() {
			this.context.modules.player.collectDockResources();
		}
		
		public virtual void markHeroAsViewed(int heroId) {
			this.context.modules.heroes.markHeroAsViewed(heroId);
		}
		
		/// <summary>
		/// The second argument to doFuse is always false from this command.
		/// </summary>
		public virtual void fuseHero(int heroId, bool spendReal) {
			this.context.modules.heroFuse.doFuse(heroId, false, spendReal);
		}
		
		/// <summary>
		/// Returns the doBoost result; consumables is passed on exactly as received.
		/// </summary>
		public virtual object boostHero(int heroId, object consumables, Array heroes, bool spendReal) {
			return this.context.modules.heroBoost.doBoost(heroId, consumables, heroes, this.commandTime, spendReal);
		}
		
		/// <summary>
		/// The sacrifice commands pass commandTime and spendReal on to their modules, while the
		/// clear, set and change skill commands pass only the hero id.
		/// </summary>
		public virtual void sacrificeHeroesForSkillSlot(int heroId, Array heroes, bool spendReal) {
			this.context.modules.heroSkills.sacrificeHeroesForSkillSlot(heroId, heroes, this.commandTime, spendReal);
		}
		
		public virtual void sacrificeHeroesForRareSkill(int heroId, Array heroes, bool spendReal) {
			this.context.modules.rareHero.sacrificeHeroesForRareSkill(heroId, heroes, this.commandTime, spendReal);
		}
		
		public virtual void changeRandomRareSkill(int heroId) {
			this.context.modules.rareHero.changeRandomRareSkill(heroId);
		}
		
		public virtual void clearNotAppliedSlotSkillData(int heroId) {
			this.context.modules.heroSkills.clearNotAppliedSlotSkillData(heroId);
		}
		
		public virtual void clearNotAppliedRareSkillData(int heroId) {
			this.context.modules.rareHero.clearNotAppliedRareSkillData(heroId);
		}
		
		public virtual void setSkillIntoSlot(int heroId, int slotNumber) {
			this.context.modules.heroSkills.setSkillIntoSlot(heroId, slotNumber);
		}
		
		public virtual void setRareSkill(int heroId) {
			this.context.modules.rareHero.setRareSkill(heroId);
		}
		
		/// <summary>
		/// Always throws; no state is changed.
		/// </summary>
		public virtual int getHeroesForSkillsTutorial() {
			 throw haxe.lang.HaxeException.wrap("Колдовство и магия");
		}
		
		/// <summary>
		/// A free activation is granted only while a tutorial stage is set; outside the tutorial,
		/// free is forced to false. Example: free true with no tutorialStage becomes false; free
		/// false stays false whatever the tutorial state.
		/// </summary>
		public virtual void activateBuff(string buffId, bool free) {
			if (free) {
				bool inTutorial = false;
				object tutorialSelf = haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);

				if ((tutorialSelf != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tutorialSelf, "tutorialStage", 1499459136, true)) : null) != null) {
					inTutorial = true;
				}

				free = inTutorial;
			}

			this.context.modules.buffs.activateBuff(buffId, this.commandTime, free);
		}
		
		/// <summary>
		/// Deletes self.buffs[buffId] directly through the buffs module's storage; no buffs module
		/// method runs.
		/// </summary>
		public virtual void deactivateBuff(string buffId) {
			this.context.modules.buffs.storage._delete(new Array(new object[]{"self", "buffs", buffId}));
		}
		
		public virtual void markReportsAsViewed(Array types) {
			this.context.modules.battleReports.markReportsAsViewed(types);
		}
		
		public virtual void removeBattleReports(Array types) {
			this.context.modules.battleReports.removeReports(types);
		}
		
		/// <summary>
		/// The command is named spawnEnemy, while the module call is globalMap.spawnBase with
		/// commandTime.
		/// </summary>
		public virtual void spawnEnemy() {
			this.context.modules.globalMap.spawnBase(this.commandTime);
		}
		
		public virtual void tickTemporaryBuffCellCooldown(string cellId) {
			this.context.modules.globalMap.tickTemporaryBuffCellCooldown(this.commandTime, cellId);
		}
		
		/// <summary>
		/// The same missions call that sessionStart makes.
		/// </summary>
		public virtual void updateMissions() {
			this.context.modules.missions.updateMissions(this.commandTime);
		}
		
		/// <summary>
		/// Passes missionType and reputation with commandTime; skipping a stage quest needs no
		/// time.
		/// </summary>
		public virtual void startMissionStageQuest(string missionType, string reputation) {
			this.context.modules.missions.startStageQuest(missionType, reputation, this.commandTime);
		}
		
		public virtual void skipMissionStageQuest(string missionType) {
			this.context.modules.missions.skipStageQuest(missionType);
		}
		
		/// <summary>
		/// Sets seen to true on each current mission whose seen value is false or missing, with one
		/// storage write per mission. Missions already seen are skipped, and nothing is written
		/// when currentMissions is absent.
		/// </summary>
		public virtual void markMissionAsSeen() {
			object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = self != null ? haxe.lang.Runtime.getField(self, "missions", 1621328551, true) : null;
			object currentMissions = missions != null ? haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) : null;

			if (currentMissions != null) {
				int index = 0;

				Array baseKeys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(currentMissions);

				while (index < baseKeys.length) {
					string k = haxe.lang.Runtime.toString(baseKeys.__get(index));

					index++;

					if (!haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(haxe.root.Reflect.@field(currentMissions, k), "seen", 1280345467, true))) {
						this.context.storage._set(new Array(new object[]{"self", "missions", "currentMissions", k, "seen"}), ((object) (true) ));
					}
					
				}
				
			}
			
		}
		
		public virtual void finishMissionByTime(string missionType) {
			this.context.modules.missions.finishMissionByTime(missionType, this.commandTime);
		}
		
		public virtual object removeFinishedMission(string missionType) {
			return this.context.modules.missions.removeFinishedMission(missionType, this.commandTime);
		}
		
		public virtual object collectMissionQuestReward(string missionType, bool forceCollect) {
			return this.context.modules.missions.collectMissionQuestReward(missionType, this.commandTime, forceCollect);
		}
		
		public virtual void collectHeroTombs() {
			this.context.modules.map.collectHeroTombs();
		}
		
		public virtual void collectAchievementReward(string achievementId) {
			this.context.modules.achievements.collectAchievementReward(achievementId, this.commandTime);
		}
		
		/// <summary>
		/// The int reward id is converted with Std.string, so 3 is claimed as "3".
		/// </summary>
		public virtual Array claimDailyReward(int rewardId) {
			return this.context.modules.dailyRewardsChain.claimReward(haxe.root.Std.@string(((object) (rewardId) )), this.commandTime);
		}
		
		public virtual void deleteInboxMessage(string id) {
			this.context.modules.inbox.deleteInboxMessage(id);
		}
		
		public virtual Array claimInboxMessageRewards(string id) {
			return this.context.modules.inbox.claimInboxMessageRewards(id, this.commandTime);
		}
		
		/// <summary>
		/// Removes self.currentAdvice entirely; setCurrentAdviceId writes the whole object again.
		/// </summary>
		public virtual void clearCurrentAdviceId() {
			this.context.storage._delete(new Array(new object[]{"self", "currentAdvice"}));
		}
		
		/// <summary>
		/// Builds the advice with adviceId as its only numeric field. data is added only when
		/// non-null, so a null data leaves the field out rather than storing null. The whole object
		/// replaces any earlier self.currentAdvice.
		/// </summary>
		public virtual void setCurrentAdviceId(int adviceId, string data) {
			object advice = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{23515}, new double[]{adviceId});

			if (data != null) {
				haxe.lang.Runtime.setField(advice, "data", 1113806378, ((object) (data) ));
			}
			
			this.context.storage._set(new Array(new object[]{"self", "currentAdvice"}), advice);
		}
		
		public virtual void startChainEvent(string eventId) {
			this.context.modules.npcChain.startChainEvent(eventId, this.commandTime);
		}
		
		public virtual int purchaseResourceSale() {
			return this.context.modules.sales.purchaseResourceSale(this.commandTime);
		}
		
		public virtual void finishSale(string saleId) {
			this.context.modules.sales.tryFinishSale(saleId, this.commandTime);
		}
		
		/// <summary>
		/// Records the product id with both the offers module and the sales module, offers first.
		/// </summary>
		public virtual void savePaymentData(string productId) {
			this.context.modules.offers.saveCurrentPacks(productId, this.commandTime);
			this.context.modules.sales.saveProductSale(productId, this.commandTime);
		}
		
		/// <summary>
		/// Grants the social reward at most once and returns early if facebookRewardReceived is
		/// already true. Otherwise the flag is set to true first, even when applyReward is false,
		/// so a call with false still uses up the one-time reward. With applyReward, the resources
		/// under commonVariables.facebookReward in defs are added with the FacebookReward reason,
		/// if that entry has resources.
		/// </summary>
		public virtual void applyFacebookReward(bool applyReward) {
			object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object alreadyReceived = self != null ? haxe.lang.Runtime.getField(self, "facebookRewardReceived", 505246102, true) : null;

			if (alreadyReceived != null && haxe.lang.Runtime.toBool(alreadyReceived)) {
				return;
			}
			
			this.context.storage._set(new Array(new object[]{"self", "facebookRewardReceived"}), ((object) (true) ));
			if (applyReward) {
				object reward = haxe.lang.Runtime.getField(this.context.defs._get(new Array(new object[]{"commonVariables", "facebookReward"})), "resources", 967890917, true);

				if (reward != null) {
					this.context.modules.player.addResources(reward, ResourceChangeReason.FacebookReward);
				}
				
			}
			
		}
		
		public virtual void startWatchVideoAd(string adContentOption, string lastRewardedVideoMapIdForSpeedUp) {
			this.context.modules.ads.startWatchAd(this.commandTime, adContentOption, lastRewardedVideoMapIdForSpeedUp);
		}
		
		public virtual object recieveVideoAdRewardSurprise() {
			return this.context.modules.ads.recieveRewardSurprise(this.commandTime);
		}
		
		public virtual void updateDailyRewardsChain() {
			this.context.modules.dailyRewardsChain.updateDailyRewardChain(this.commandTime);
		}
		
		public virtual void tickTournamentEnd() {
			this.context.modules.tournament.tickTournamentEnd(this.commandTime);
		}
		
		public virtual object receiveTournamentReward() {
			return this.context.modules.tournament.receiveTournamentReward(this.commandTime);
		}
		
		public virtual void preprocessPrizePack() {
			this.context.modules.prizes.preprocessPrizePack();
		}
		
		public virtual void updateContracts() {
			this.context.modules.contracts.updateContracts(this.commandTime);
		}
		
		/// <summary>
		/// Contract slot ids arrive as ints and are converted with Std.string before every
		/// contracts module call.
		/// </summary>
		public virtual void updateContract(int contractSlotId, bool needAvailableToAddCheck, bool speedUp) {
			this.context.modules.contracts.updateContract(haxe.root.Std.@string(((object) (contractSlotId) )), needAvailableToAddCheck, speedUp, this.commandTime);
		}
		
		public virtual void startContract(int contractSlotId, bool spendReal) {
			this.context.modules.contracts.startContract(haxe.root.Std.@string(((object) (contractSlotId) )), spendReal, this.commandTime);
		}
		
		public virtual void finishContract(int contractSlotId, bool speedUp) {
			this.context.modules.contracts.finishContract(haxe.root.Std.@string(((object) (contractSlotId) )), speedUp, this.commandTime);
		}
		
		public virtual void resetCompletedContractsCount() {
			this.context.modules.contracts.resetCompletedContractsCount(this.commandTime);
		}
		
		public virtual object collectContractReward(int contractSlotId) {
			return this.context.modules.contracts.collectContractReward(haxe.root.Std.@string(((object) (contractSlotId) )), this.commandTime);
		}
		
		public virtual void collectAirportOverheadResources() {
			this.context.modules.contracts.collectOverheadResources(this.commandTime);
		}
		
		public virtual void replaceContract(int contractSlotId) {
			this.context.modules.contracts.replaceContract(haxe.root.Std.@string(((object) (contractSlotId) )), this.commandTime);
		}
		
		/// <summary>
		/// force is passed after commandTime.
		/// </summary>
		public virtual void refreshBlackMarket(bool force) {
			this.context.modules.blackMarket.refreshItems(this.commandTime, force);
		}
		
		/// <summary>
		/// Returns the black market purchase result from the module.
		/// </summary>
		public virtual object buyBlackMarketItem(string id, int count, bool spendReal) {
			return this.context.modules.blackMarket.buyItem(this.commandTime, id, count, spendReal);
		}
		
		/// <summary>
		/// Writes a trace entry carrying this method's name, the class and the source file name,
		/// and changes no storage; checkStateForClanWarTutorial does the same.
		/// </summary>
		public virtual void giveResourcesForCraftTutorial() {
			haxe.Log.trace.__hx_invoke2_o(0.0, "Что-то не так, команда должна дергаться только из тутора", 0.0, new haxe.lang.DynamicObject(new int[]{
				302979532, 
				1547539107, 
				1648581351
			}, new object[]{"giveResourcesForCraftTutorial", "evtedor.Commands", "Commands.hx"}, new int[]{1981972957}, new double[]{817}));
		}
		
		public virtual void checkStateForClanWarTutorial() {
			haxe.Log.trace.__hx_invoke2_o(0.0, "Что-то не так, команда должна дергаться только из тутора", 0.0, new haxe.lang.DynamicObject(new int[]{
				302979532, 
				1547539107, 
				1648581351
			}, new object[]{"checkStateForClanWarTutorial", "evtedor.Commands", "Commands.hx"}, new int[]{1981972957}, new double[]{821}));
		}
		
		/// <summary>
		/// The try variant passes commandTime; the ForReal reset below takes no time.
		/// </summary>
		public virtual void tryResetClanDonateResourcesLimit() {
			this.context.modules.player.tryResetClanDonateResourcesLimit(this.commandTime);
		}
		
		public virtual void resetClanDonateResourcesLimitForReal() {
			this.context.modules.player.resetClanDonateResourcesLimitForReal();
		}
		
		/// <summary>
		/// The clan war squad commands forward to the clan module unchanged, without commandTime.
		/// </summary>
		public virtual void setClanWarHero(int attackId, int squadId, int heroId) {
			this.context.modules.clan.setClanWarHero(attackId, squadId, heroId);
		}
		
		public virtual void setClanWarUnits(int attackId, int squadId, string unitId, bool spendReal) {
			this.context.modules.clan.setClanWarUnits(attackId, squadId, unitId, spendReal);
		}
		
		/// <summary>
		/// Marks the clan3-chat tutorial stage done and clears it if it is the current stage.
		/// Unlike skipTutorStage, it does not call releaseTutorStage.
		/// </summary>
		public virtual void skipClanChatTutorial() {
			evtedor.modules.TutorialModule tutorial = this.context.modules.tutorial;
			string stageId = "clan3-chat";
			object tutorialSelf = haxe.lang.Runtime.getField(tutorial.context.storage.data, "self", 1280347020, true);
			string currentStage = tutorialSelf != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tutorialSelf, "tutorialStage", 1499459136, true)) : null;

			if (currentStage != null && currentStage == stageId) {
				tutorial.context.storage._delete(new Array(new object[]{"self", "tutorialStage"}));
			}
			
			tutorial.context.storage._set(new Array(new object[]{"self", "tutorialStagesDone", stageId}), ((object) (true) ));
		}
		
		public virtual void bornRareHero(string defId, Array heroes) {
			this.context.modules.rareHero.bornRareHero(defId, heroes, this.commandTime);
		}
		
		public virtual void startLockHeroTutorial() {
			this.context.modules.tutorial.tryStartLockHeroTutor();
		}
		
		/// <summary>
		/// Returns the boolean the campaign module gives back for this campaign id.
		/// </summary>
		public virtual bool applyDeepLinkCampaign(string campaignId) {
			return this.context.modules.deepLinkCampaigns.applyCampaign(campaignId, this.commandTime);
		}
		
		public virtual string addAbilitiesCardsForTutorial(string slotType) {
			return this.context.modules.heroAbilities.addAbilitiesCardsForTutorial(slotType);
		}
		
		/// <summary>
		/// Pairs abilities[i] with levels[i] into slot objects and hands the list to the hero
		/// abilities module. The two arrays must have the same length, otherwise the method throws
		/// before building anything. Example: abilities ["a", "b"] with levels [1, 3] give two
		/// slots, a at level 1 and b at level 3. Two empty arrays give an empty slot list.
		/// </summary>
		public virtual void setHeroAbilitiesInSlots(int heroId, Array abilities, Array levels) {
			 if (abilities.length != levels.length) {
				 throw haxe.lang.HaxeException.wrap("Invalid input parameters");
			} 
			
			Array slots = new Array();

			int index = 0;

			int count = abilities.length;

			while (index < count) {
				int i = index++;

				object slot = null;

				string ability = haxe.lang.Runtime.toString(abilities.__get(i));

				int level = haxe.lang.Runtime.toInt(levels.__get(i));

				// Each slot has the ability as its string field and the level as its numeric
				// field.
				slot = new haxe.lang.DynamicObject(new int[]{23515}, new object[]{ability}, new int[]{1919096196}, new double[]{level});

				slots.push(slot);
			}

			this.context.modules.heroAbilities.setHeroAbilitiesInSlots(heroId, slots);
		}
		
		/// <summary>
		/// Raises the ability in one slot by one level. The ability is removed from the slot, cards
		/// are sacrificed for the current level, and the same ability is put back at level + 1; for
		/// example, level 2 becomes 3. Both slot calls use the LevelUpHeroAbility reason. If any
		/// step throws, the later steps do not run.
		/// </summary>
		public virtual void levelUpAbilityFromHeroSlot(int heroId, int slotIndx, string itemsId, int level) {
			this.context.modules.heroAbilities.removeAbilityFromSlot(heroId, slotIndx, ResourceChangeReason.LevelUpHeroAbility);
			this.sacrificeCardsToLevelUpAbilities(itemsId, level);
			this.context.modules.heroAbilities.setAbilityIntoSlot(heroId, slotIndx, itemsId, level + 1, ResourceChangeReason.LevelUpHeroAbility);
			// The HeroAbilitiesChanged event is pushed through the hero abilities module's context
			// once the slot holds the new level.
			this.context.modules.heroAbilities.context.modules.transaction.changes.push(evtedor.core.Change.ClientEvent(evtedor.client.ClientEvent.HeroAbilitiesChanged(heroId)));
		}
		
		public virtual void sacrificeCardsToLevelUpAbilities(string itemsId, int level) {
			this.context.modules.heroAbilities.sacrificeCardsToLevelUpAbilities(itemsId, level);
		}
		
		public virtual void clearLastVideoOfferData() {
			this.context.modules.ads.clearLastVideoOfferData();
		}
		
		public virtual void sellExpertiseCard(int count) {
			this.context.modules.heroExpertise.sellExpertiseCard(count);
		}
		
		/// <summary>
		/// Maps to sellHeroAbilityCardItems on the module, with id, level and count in that order.
		/// </summary>
		public virtual void sellHeroAbilityCard(string id, int level, int count) {
			this.context.modules.heroAbilities.sellHeroAbilityCardItems(id, level, count);
		}
		
		public virtual Array recieveGift(string defId) {
			return this.context.modules.gift.recieveGift(defId, this.commandTime);
		}
		
		public virtual void setInformersEventFirstShown() {
			this.context.modules.informers.setFirstShown();
		}
		
		public virtual void setInformersBaseFirstShown() {
			this.context.modules.informers.setBaseFirstShown();
		}
		
		/// <summary>
		/// Calls informers.wipeProgress with no arguments; the event and base first-shown flags
		/// above use two separate module methods.
		/// </summary>
		public virtual void wipeProgressOnInformersBase() {
			this.context.modules.informers.wipeProgress();
		}
		
		/// <summary>
		/// Numeric setter for dynamic access. Only the commandTime hash is handled here; every
		/// other hash goes to the base object.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1784507128:
				{
					this.commandTime = value;
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(@field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1784507128:
				{
					this.commandTime = (double) (haxe.lang.Runtime.toDouble(((object) (value) )));
					return value;
				}
				
				
				case 427267567:
				{
					this.context = ((Context) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic getter. Each method hash returns a Closure bound to this instance under the
		/// method's name, the two field hashes return the current values, and anything else is
		/// resolved by the base.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 750023291:
				{
					return new haxe.lang.Closure(this, "wipeProgressOnInformersBase", 750023291);
				}
				
				case 737156781:
				{
					return new haxe.lang.Closure(this, "setInformersBaseFirstShown", 737156781);
				}
				
				case 583263776:
				{
					return new haxe.lang.Closure(this, "setInformersEventFirstShown", 583263776);
				}
				
				case 910469355:
				{
					return new haxe.lang.Closure(this, "recieveGift", 910469355);
				}
				
				case 1466230606:
				{
					return new haxe.lang.Closure(this, "sellHeroAbilityCard", 1466230606);
				}
				
				case 2044468239:
				{
					return new haxe.lang.Closure(this, "sellExpertiseCard", 2044468239);
				}
				
				case 705630158:
				{
					return new haxe.lang.Closure(this, "clearLastVideoOfferData", 705630158);
				}
				
				case 1303974646:
				{
					return new haxe.lang.Closure(this, "sacrificeCardsToLevelUpAbilities", 1303974646);
				}
				
				case 465424813:
				{
					return new haxe.lang.Closure(this, "levelUpAbilityFromHeroSlot", 465424813);
				}
				
				case 1048655812:
				{
					return new haxe.lang.Closure(this, "setHeroAbilitiesInSlots", 1048655812);
				}
				
				case 1330249771:
				{
					return new haxe.lang.Closure(this, "addAbilitiesCardsForTutorial", 1330249771);
				}
				
				case 885216004:
				{
					return new haxe.lang.Closure(this, "applyDeepLinkCampaign", 885216004);
				}
				
				case 473980613:
				{
					return new haxe.lang.Closure(this, "startLockHeroTutorial", 473980613);
				}
				
				case 1349755429:
				{
					return new haxe.lang.Closure(this, "bornRareHero", 1349755429);
				}
				
				case 116555819:
				{
					return new haxe.lang.Closure(this, "skipClanChatTutorial", 116555819);
				}
				
				case 1779418079:
				{
					return new haxe.lang.Closure(this, "setClanWarUnits", 1779418079);
				}
				
				case 1548614538:
				{
					return new haxe.lang.Closure(this, "setClanWarHero", 1548614538);
				}
				
				case 720612189:
				{
					return new haxe.lang.Closure(this, "resetClanDonateResourcesLimitForReal", 720612189);
				}
				
				case 1174116495:
				{
					return new haxe.lang.Closure(this, "tryResetClanDonateResourcesLimit", 1174116495);
				}
				
				case 1655698992:
				{
					return new haxe.lang.Closure(this, "checkStateForClanWarTutorial", 1655698992);
				}
				
				case 161112969:
				{
					return new haxe.lang.Closure(this, "giveResourcesForCraftTutorial", 161112969);
				}
				
				case 1179514600:
				{
					return new haxe.lang.Closure(this, "buyBlackMarketItem", 1179514600);
				}
				
				case 516505280:
				{
					return new haxe.lang.Closure(this, "refreshBlackMarket", 516505280);
				}
				
				case 1662859110:
				{
					return new haxe.lang.Closure(this, "replaceContract", 1662859110);
				}
				
				case 1805058320:
				{
					return new haxe.lang.Closure(this, "collectAirportOverheadResources", 1805058320);
				}
				
				case 1306072939:
				{
					return new haxe.lang.Closure(this, "collectContractReward", 1306072939);
				}
				
				case 1722242762:
				{
					return new haxe.lang.Closure(this, "resetCompletedContractsCount", 1722242762);
				}
				
				case 1835525765:
				{
					return new haxe.lang.Closure(this, "finishContract", 1835525765);
				}
				
				case 1013793172:
				{
					return new haxe.lang.Closure(this, "startContract", 1013793172);
				}
				
				case 1826345531:
				{
					return new haxe.lang.Closure(this, "updateContract", 1826345531);
				}
				
				case 1400644056:
				{
					return new haxe.lang.Closure(this, "updateContracts", 1400644056);
				}
				
				case 1013523519:
				{
					return new haxe.lang.Closure(this, "preprocessPrizePack", 1013523519);
				}
				
				case 830797371:
				{
					return new haxe.lang.Closure(this, "receiveTournamentReward", 830797371);
				}
				
				case 2054384597:
				{
					return new haxe.lang.Closure(this, "tickTournamentEnd", 2054384597);
				}
				
				case 1881549165:
				{
					return new haxe.lang.Closure(this, "updateDailyRewardsChain", 1881549165);
				}
				
				case 35740411:
				{
					return new haxe.lang.Closure(this, "recieveVideoAdRewardSurprise", 35740411);
				}
				
				case 1037989681:
				{
					return new haxe.lang.Closure(this, "startWatchVideoAd", 1037989681);
				}
				
				case 585765219:
				{
					return new haxe.lang.Closure(this, "applyFacebookReward", 585765219);
				}
				
				case 1395979283:
				{
					return new haxe.lang.Closure(this, "savePaymentData", 1395979283);
				}
				
				case 1485313146:
				{
					return new haxe.lang.Closure(this, "finishSale", 1485313146);
				}
				
				case 591783894:
				{
					return new haxe.lang.Closure(this, "purchaseResourceSale", 591783894);
				}
				
				case 28862043:
				{
					return new haxe.lang.Closure(this, "startChainEvent", 28862043);
				}
				
				case 858959050:
				{
					return new haxe.lang.Closure(this, "setCurrentAdviceId", 858959050);
				}
				
				case 1375483711:
				{
					return new haxe.lang.Closure(this, "clearCurrentAdviceId", 1375483711);
				}
				
				case 2095707879:
				{
					return new haxe.lang.Closure(this, "claimInboxMessageRewards", 2095707879);
				}
				
				case 1303147500:
				{
					return new haxe.lang.Closure(this, "deleteInboxMessage", 1303147500);
				}
				
				case 1691671052:
				{
					return new haxe.lang.Closure(this, "claimDailyReward", 1691671052);
				}
				
				case 1002563636:
				{
					return new haxe.lang.Closure(this, "collectAchievementReward", 1002563636);
				}
				
				case 162088831:
				{
					return new haxe.lang.Closure(this, "collectHeroTombs", 162088831);
				}
				
				case 912265295:
				{
					return new haxe.lang.Closure(this, "collectMissionQuestReward", 912265295);
				}
				
				case 811884310:
				{
					return new haxe.lang.Closure(this, "removeFinishedMission", 811884310);
				}
				
				case 938414749:
				{
					return new haxe.lang.Closure(this, "finishMissionByTime", 938414749);
				}
				
				case 1155803308:
				{
					return new haxe.lang.Closure(this, "markMissionAsSeen", 1155803308);
				}
				
				case 1452533297:
				{
					return new haxe.lang.Closure(this, "skipMissionStageQuest", 1452533297);
				}
				
				case 780253422:
				{
					return new haxe.lang.Closure(this, "startMissionStageQuest", 780253422);
				}
				
				case 365786576:
				{
					return new haxe.lang.Closure(this, "updateMissions", 365786576);
				}
				
				case 1620342900:
				{
					return new haxe.lang.Closure(this, "tickTemporaryBuffCellCooldown", 1620342900);
				}
				
				case 714305037:
				{
					return new haxe.lang.Closure(this, "spawnEnemy", 714305037);
				}
				
				case 272708611:
				{
					return new haxe.lang.Closure(this, "removeBattleReports", 272708611);
				}
				
				case 1399262056:
				{
					return new haxe.lang.Closure(this, "markReportsAsViewed", 1399262056);
				}
				
				case 1252965415:
				{
					return new haxe.lang.Closure(this, "deactivateBuff", 1252965415);
				}
				
				case 973645606:
				{
					return new haxe.lang.Closure(this, "activateBuff", 973645606);
				}
				
				case 1228608107:
				{
					return new haxe.lang.Closure(this, "getHeroesForSkillsTutorial", 1228608107);
				}
				
				case 936646925:
				{
					return new haxe.lang.Closure(this, "setRareSkill", 936646925);
				}
				
				case 956661869:
				{
					return new haxe.lang.Closure(this, "setSkillIntoSlot", 956661869);
				}
				
				case 997954562:
				{
					return new haxe.lang.Closure(this, "clearNotAppliedRareSkillData", 997954562);
				}
				
				case 372738982:
				{
					return new haxe.lang.Closure(this, "clearNotAppliedSlotSkillData", 372738982);
				}
				
				case 2120864508:
				{
					return new haxe.lang.Closure(this, "changeRandomRareSkill", 2120864508);
				}
				
				case 58187743:
				{
					return new haxe.lang.Closure(this, "sacrificeHeroesForRareSkill", 58187743);
				}
				
				case 1036632831:
				{
					return new haxe.lang.Closure(this, "sacrificeHeroesForSkillSlot", 1036632831);
				}
				
				case 176314557:
				{
					return new haxe.lang.Closure(this, "boostHero", 176314557);
				}
				
				case 500185147:
				{
					return new haxe.lang.Closure(this, "fuseHero", 500185147);
				}
				
				case 1472078429:
				{
					return new haxe.lang.Closure(this, "markHeroAsViewed", 1472078429);
				}
				
				case 1312735848:
				{
					return new haxe.lang.Closure(this, "collectDockResources", 1312735848);
				}
				
				case 1317453494:
				{
					return new haxe.lang.Closure(this, "collectSubscriptionReward", 1317453494);
				}
				
				case 1838865445:
				{
					return new haxe.lang.Closure(this, "collectTribute", 1838865445);
				}
				
				case 1902308604:
				{
					return new haxe.lang.Closure(this, "clearObstacle", 1902308604);
				}
				
				case 605334361:
				{
					return new haxe.lang.Closure(this, "claimFreeChest", 605334361);
				}
				
				case 1215767060:
				{
					return new haxe.lang.Closure(this, "buyChestPack", 1215767060);
				}
				
				case 548517275:
				{
					return new haxe.lang.Closure(this, "buyChest", 548517275);
				}
				
				case 2099570109:
				{
					return new haxe.lang.Closure(this, "tickHeroDeath", 2099570109);
				}
				
				case 1250239160:
				{
					return new haxe.lang.Closure(this, "speedUpHeroDeath", 1250239160);
				}
				
				case 35587541:
				{
					return new haxe.lang.Closure(this, "moveHeroToStorage", 35587541);
				}
				
				case 1514693623:
				{
					return new haxe.lang.Closure(this, "addHeroToTrainingGround", 1514693623);
				}
				
				case 273073495:
				{
					return new haxe.lang.Closure(this, "AddTutorialOpenCellCoins", 273073495);
				}
				
				case 576385524:
				{
					return new haxe.lang.Closure(this, "AddTutorialDockWoods", 576385524);
				}
				
				case 1052683499:
				{
					return new haxe.lang.Closure(this, "AddTutorialBattleCoins", 1052683499);
				}
				
				case 423217249:
				{
					return new haxe.lang.Closure(this, "placeHero", 423217249);
				}
				
				case 634411701:
				{
					return new haxe.lang.Closure(this, "setBattleReportBattleReward", 634411701);
				}
				
				case 464438091:
				{
					return new haxe.lang.Closure(this, "setCellBattleReward", 464438091);
				}
				
				case 855050553:
				{
					return new haxe.lang.Closure(this, "updateCellLevel", 855050553);
				}
				
				case 1541034664:
				{
					return new haxe.lang.Closure(this, "updateMineLevel", 1541034664);
				}
				
				case 1869366545:
				{
					return new haxe.lang.Closure(this, "openGlobalMapCell", 1869366545);
				}
				
				case 400886147:
				{
					return new haxe.lang.Closure(this, "battleEnd", 400886147);
				}
				
				case 1415179450:
				{
					return new haxe.lang.Closure(this, "startNpcChainBattle", 1415179450);
				}
				
				case 1100468822:
				{
					return new haxe.lang.Closure(this, "ResetNpcChainCellBattleProgress", 1100468822);
				}
				
				case 1051330367:
				{
					return new haxe.lang.Closure(this, "recordBattleAction", 1051330367);
				}
				
				case 434272409:
				{
					return new haxe.lang.Closure(this, "startClanWarFirstPeriodBattle", 434272409);
				}
				
				case 1576817510:
				{
					return new haxe.lang.Closure(this, "startBattleReportBattle", 1576817510);
				}
				
				case 17614716:
				{
					return new haxe.lang.Closure(this, "startCellBattle", 17614716);
				}
				
				case 507370:
				{
					return new haxe.lang.Closure(this, "abortTraining", 507370);
				}
				
				case 1466000892:
				{
					return new haxe.lang.Closure(this, "speedUpTraining", 1466000892);
				}
				
				case 1994408241:
				{
					return new haxe.lang.Closure(this, "updateAllSquads", 1994408241);
				}
				
				case 2089607919:
				{
					return new haxe.lang.Closure(this, "battleRetreat", 2089607919);
				}
				
				case 209703590:
				{
					return new haxe.lang.Closure(this, "updateUnits", 209703590);
				}
				
				case 1271259257:
				{
					return new haxe.lang.Closure(this, "abortMineUpgrade", 1271259257);
				}
				
				case 1774915495:
				{
					return new haxe.lang.Closure(this, "speedUpMineUpgrade", 1774915495);
				}
				
				case 1324333238:
				{
					return new haxe.lang.Closure(this, "finishMineUpgrade", 1324333238);
				}
				
				case 559902983:
				{
					return new haxe.lang.Closure(this, "startMineUpgrade", 559902983);
				}
				
				case 650385846:
				{
					return new haxe.lang.Closure(this, "abortActionUpgrade", 650385846);
				}
				
				case 869658724:
				{
					return new haxe.lang.Closure(this, "speedUpActionUpgrade", 869658724);
				}
				
				case 708983603:
				{
					return new haxe.lang.Closure(this, "finishActionUpgrade", 708983603);
				}
				
				case 1112369604:
				{
					return new haxe.lang.Closure(this, "startActionUpgrade", 1112369604);
				}
				
				case 1332425896:
				{
					return new haxe.lang.Closure(this, "abortUnitUpgrade", 1332425896);
				}
				
				case 1836082134:
				{
					return new haxe.lang.Closure(this, "speedUpUnitUpgrade", 1836082134);
				}
				
				case 1385499877:
				{
					return new haxe.lang.Closure(this, "finishUnitUpgrade", 1385499877);
				}
				
				case 621069622:
				{
					return new haxe.lang.Closure(this, "startUnitUpgrade", 621069622);
				}
				
				case 518335022:
				{
					return new haxe.lang.Closure(this, "recruitUnitsToAllSquads", 518335022);
				}
				
				case 958582993:
				{
					return new haxe.lang.Closure(this, "recruitUnits", 958582993);
				}
				
				case 373340856:
				{
					return new haxe.lang.Closure(this, "changeEnemy", 373340856);
				}
				
				case 1062640133:
				{
					return new haxe.lang.Closure(this, "useServices", 1062640133);
				}
				
				case 478733700:
				{
					return new haxe.lang.Closure(this, "cleanNewAvailableSkins", 478733700);
				}
				
				case 1116086970:
				{
					return new haxe.lang.Closure(this, "setActiveSkinBonus", 1116086970);
				}
				
				case 786219606:
				{
					return new haxe.lang.Closure(this, "setActiveBaseSkin", 786219606);
				}
				
				case 233037168:
				{
					return new haxe.lang.Closure(this, "loadLayout", 233037168);
				}
				
				case 561134023:
				{
					return new haxe.lang.Closure(this, "saveLayout", 561134023);
				}
				
				case 958873583:
				{
					return new haxe.lang.Closure(this, "speedUpMapItemUpgrade", 958873583);
				}
				
				case 1453145693:
				{
					return new haxe.lang.Closure(this, "abortMapItemUpgrade", 1453145693);
				}
				
				case 1635543616:
				{
					return new haxe.lang.Closure(this, "finishMapItemUpgrade", 1635543616);
				}
				
				case 1396308623:
				{
					return new haxe.lang.Closure(this, "startMapItemUpgrade", 1396308623);
				}
				
				case 1722775704:
				{
					return new haxe.lang.Closure(this, "collectResource", 1722775704);
				}
				
				case 1539861103:
				{
					return new haxe.lang.Closure(this, "removeExpiringMapItem", 1539861103);
				}
				
				case 251357104:
				{
					return new haxe.lang.Closure(this, "expireMapItem", 251357104);
				}
				
				case 691555703:
				{
					return new haxe.lang.Closure(this, "swapMapItems", 691555703);
				}
				
				case 53981886:
				{
					return new haxe.lang.Closure(this, "moveMapItem", 53981886);
				}
				
				case 1484295261:
				{
					return new haxe.lang.Closure(this, "sellMapItem", 1484295261);
				}
				
				case 883703745:
				{
					return new haxe.lang.Closure(this, "speedUpMapItemBuilding", 883703745);
				}
				
				case 1584718227:
				{
					return new haxe.lang.Closure(this, "abortMapItemBuilding", 1584718227);
				}
				
				case 1457265744:
				{
					return new haxe.lang.Closure(this, "finishMapItemBuilding", 1457265744);
				}
				
				case 244574348:
				{
					return new haxe.lang.Closure(this, "buyMapItemInSlot", 244574348);
				}
				
				case 96170793:
				{
					return new haxe.lang.Closure(this, "buyMapItem", 96170793);
				}
				
				case 1583967697:
				{
					return new haxe.lang.Closure(this, "clearMapItemDamage", 1583967697);
				}
				
				case 1116091518:
				{
					return new haxe.lang.Closure(this, "startTutorialStage", 1116091518);
				}
				
				case 326782599:
				{
					return new haxe.lang.Closure(this, "skipTutorStage", 326782599);
				}
				
				case 2045239604:
				{
					return new haxe.lang.Closure(this, "setTrackingId", 2045239604);
				}
				
				case 1295617166:
				{
					return new haxe.lang.Closure(this, "setPlayerName", 1295617166);
				}
				
				case 2008700245:
				{
					return new haxe.lang.Closure(this, "setTutorialNpcChainSquadUnits", 2008700245);
				}
				
				case 1439911959:
				{
					return new haxe.lang.Closure(this, "setNpcChainSquadUnits", 1439911959);
				}
				
				case 1372725820:
				{
					return new haxe.lang.Closure(this, "setNpcChainHero", 1372725820);
				}
				
				case 600538692:
				{
					return new haxe.lang.Closure(this, "unlockNpcChain", 600538692);
				}
				
				case 836662891:
				{
					return new haxe.lang.Closure(this, "lockNpcChain", 836662891);
				}
				
				case 1576973329:
				{
					return new haxe.lang.Closure(this, "applyBuildingDamage", 1576973329);
				}
				
				case 1693350201:
				{
					return new haxe.lang.Closure(this, "applyLastBattleResult", 1693350201);
				}
				
				case 512769893:
				{
					return new haxe.lang.Closure(this, "applyMineCapture", 512769893);
				}
				
				case 1194773393:
				{
					return new haxe.lang.Closure(this, "acceptTermsOfUse", 1194773393);
				}
				
				case 1614034486:
				{
					return new haxe.lang.Closure(this, "setRegion", 1614034486);
				}
				
				case 1858109352:
				{
					return new haxe.lang.Closure(this, "recoverNpcChainsSquads", 1858109352);
				}
				
				case 1972398079:
				{
					return new haxe.lang.Closure(this, "checkNpcChainsCharge", 1972398079);
				}
				
				case 107563809:
				{
					return new haxe.lang.Closure(this, "postNpcChainInboxMessage", 107563809);
				}
				
				case 1308959289:
				{
					return new haxe.lang.Closure(this, "collectNpcChainReward", 1308959289);
				}
				
				case 1818957361:
				{
					return new haxe.lang.Closure(this, "setUpChainEventDifficulty", 1818957361);
				}
				
				case 2049444298:
				{
					return new haxe.lang.Closure(this, "updateNpcChains", 2049444298);
				}
				
				case 1101669346:
				{
					return new haxe.lang.Closure(this, "updateNpcChainSquads", 1101669346);
				}
				
				case 452203088:
				{
					return new haxe.lang.Closure(this, "spendExpertiseCards", 452203088);
				}
				
				case 1206902536:
				{
					return new haxe.lang.Closure(this, "tryApplyBattleResult", 1206902536);
				}
				
				case 345929004:
				{
					return new haxe.lang.Closure(this, "sessionStart", 345929004);
				}
				
				case 509857466:
				{
					return new haxe.lang.Closure(this, "dispatch", 509857466);
				}
				
				case 1284157930:
				{
					return new haxe.lang.Closure(this, "doExecute", 1284157930);
				}
				
				case 725748772:
				{
					return new haxe.lang.Closure(this, "cleanup", 725748772);
				}
				
				case 1275922997:
				{
					return new haxe.lang.Closure(this, "execute", 1275922997);
				}
				
				// commandTime is returned boxed here, while __hx_getField_f returns it unboxed.
				case 1784507128:
				{
					return this.commandTime;
				}
				
				case 427267567:
				{
					return this.context;
				}
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Unboxed read path for commandTime; context is reachable only through __hx_getField.
		/// </summary>
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1784507128:
				{
					return this.commandTime;
				}
				
				
				default:
				{
					return base.__hx_getField_f(@field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call path: converts dynargs by position the same way dispatch converts args,
		/// then calls the matching method. Methods with a result return it directly; void methods
		/// break out of the switch, and the call returns null. This path does not go through
		/// execute, so commandTime is whatever is stored at the time, and no tutorial or
		/// post-command processing runs.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			switch (hash) {
				case 750023291:
				{
					this.wipeProgressOnInformersBase();
					break;
				}
				
				case 737156781:
				{
					this.setInformersBaseFirstShown();
					break;
				}
				
				case 583263776:
				{
					this.setInformersEventFirstShown();
					break;
				}
				
				case 910469355:
				{
					return this.recieveGift(haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				case 1466230606:
				{
					this.sellHeroAbilityCard(haxe.lang.Runtime.toString(dynargs[0]), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[2])) ));
					break;
				}
				
				case 2044468239:
				{
					this.sellExpertiseCard(haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}
				
				case 705630158:
				{
					this.clearLastVideoOfferData();
					break;
				}
				
				case 1303974646:
				{
					this.sacrificeCardsToLevelUpAbilities(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]));
					break;
				}
				
				case 465424813:
				{
					this.levelUpAbilityFromHeroSlot(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), haxe.lang.Runtime.toString(dynargs[2]), ((int) (haxe.lang.Runtime.toInt(dynargs[3])) ));
					break;
				}
				
				case 1048655812:
				{
					this.setHeroAbilitiesInSlots(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((Array) (dynargs[1]) ), ((Array) (dynargs[2]) ));
					break;
				}
				
				case 1330249771:
				{
					return this.addAbilitiesCardsForTutorial(haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				case 885216004:
				{
					return this.applyDeepLinkCampaign(haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				case 473980613:
				{
					this.startLockHeroTutorial();
					break;
				}
				
				case 1349755429:
				{
					this.bornRareHero(haxe.lang.Runtime.toString(dynargs[0]), ((Array) (dynargs[1]) ));
					break;
				}
				
				case 116555819:
				{
					this.skipClanChatTutorial();
					break;
				}
				
				case 1779418079:
				{
					this.setClanWarUnits(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), haxe.lang.Runtime.toString(dynargs[2]), haxe.lang.Runtime.toBool(dynargs[3]));
					break;
				}
				
				case 1548614538:
				{
					this.setClanWarHero(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[2])) ));
					break;
				}
				
				case 720612189:
				{
					this.resetClanDonateResourcesLimitForReal();
					break;
				}
				
				case 1174116495:
				{
					this.tryResetClanDonateResourcesLimit();
					break;
				}
				
				case 1655698992:
				{
					this.checkStateForClanWarTutorial();
					break;
				}
				
				case 161112969:
				{
					this.giveResourcesForCraftTutorial();
					break;
				}
				
				case 1179514600:
				{
					return this.buyBlackMarketItem(haxe.lang.Runtime.toString(dynargs[0]), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), ((bool) (haxe.lang.Runtime.toBool(dynargs[2])) ));
				}
				
				case 516505280:
				{
					this.refreshBlackMarket(haxe.lang.Runtime.toBool(dynargs[0]));
					break;
				}
				
				case 1662859110:
				{
					this.replaceContract(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1805058320:
				{
					this.collectAirportOverheadResources();
					break;
				}
				
				case 1306072939:
				{
					return this.collectContractReward(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				case 1722242762:
				{
					this.resetCompletedContractsCount();
					break;
				}
				
				case 1835525765:
				{
					this.finishContract(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 1013793172:
				{
					this.startContract(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 1826345531:
				{
					this.updateContract(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toBool(dynargs[1]), haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				case 1400644056:
				{
					this.updateContracts();
					break;
				}
				
				case 1013523519:
				{
					this.preprocessPrizePack();
					break;
				}
				
				case 830797371:
				{
					return this.receiveTournamentReward();
				}
				
				case 2054384597:
				{
					this.tickTournamentEnd();
					break;
				}
				
				case 1881549165:
				{
					this.updateDailyRewardsChain();
					break;
				}
				
				case 35740411:
				{
					return this.recieveVideoAdRewardSurprise();
				}
				
				case 1037989681:
				{
					this.startWatchVideoAd(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toString(dynargs[1]));
					break;
				}
				
				case 585765219:
				{
					this.applyFacebookReward(haxe.lang.Runtime.toBool(dynargs[0]));
					break;
				}
				
				case 1395979283:
				{
					this.savePaymentData(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1485313146:
				{
					this.finishSale(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 591783894:
				{
					return this.purchaseResourceSale();
				}
				
				case 28862043:
				{
					this.startChainEvent(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 858959050:
				{
					this.setCurrentAdviceId(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toString(dynargs[1]));
					break;
				}
				
				case 1375483711:
				{
					this.clearCurrentAdviceId();
					break;
				}
				
				case 2095707879:
				{
					return this.claimInboxMessageRewards(haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				case 1303147500:
				{
					this.deleteInboxMessage(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1691671052:
				{
					return this.claimDailyReward(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				case 1002563636:
				{
					this.collectAchievementReward(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 162088831:
				{
					this.collectHeroTombs();
					break;
				}
				
				case 912265295:
				{
					return this.collectMissionQuestReward(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]));
				}
				
				case 811884310:
				{
					return this.removeFinishedMission(haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				case 938414749:
				{
					this.finishMissionByTime(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1155803308:
				{
					this.markMissionAsSeen();
					break;
				}
				
				case 1452533297:
				{
					this.skipMissionStageQuest(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 780253422:
				{
					this.startMissionStageQuest(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toString(dynargs[1]));
					break;
				}
				
				case 365786576:
				{
					this.updateMissions();
					break;
				}
				
				case 1620342900:
				{
					this.tickTemporaryBuffCellCooldown(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 714305037:
				{
					this.spawnEnemy();
					break;
				}
				
				case 272708611:
				{
					this.removeBattleReports(((Array) (dynargs[0]) ));
					break;
				}
				
				case 1399262056:
				{
					this.markReportsAsViewed(((Array) (dynargs[0]) ));
					break;
				}
				
				case 1252965415:
				{
					this.deactivateBuff(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 973645606:
				{
					this.activateBuff(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 1228608107:
				{
					return this.getHeroesForSkillsTutorial();
				}
				
				case 936646925:
				{
					this.setRareSkill(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 956661869:
				{
					this.setSkillIntoSlot(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ));
					break;
				}
				
				case 997954562:
				{
					this.clearNotAppliedRareSkillData(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 372738982:
				{
					this.clearNotAppliedSlotSkillData(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 2120864508:
				{
					this.changeRandomRareSkill(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 58187743:
				{
					this.sacrificeHeroesForRareSkill(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((Array) (dynargs[1]) ), haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				case 1036632831:
				{
					this.sacrificeHeroesForSkillSlot(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((Array) (dynargs[1]) ), haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				case 176314557:
				{
					return this.boostHero(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((object) (dynargs[1]) ), ((Array) (dynargs[2]) ), haxe.lang.Runtime.toBool(dynargs[3]));
				}
				
				case 500185147:
				{
					this.fuseHero(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 1472078429:
				{
					this.markHeroAsViewed(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1312735848:
				{
					this.collectDockResources();
					break;
				}
				
				case 1317453494:
				{
					return this.collectSubscriptionReward();
				}
				
				case 1838865445:
				{
					this.collectTribute(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1902308604:
				{
					this.clearObstacle(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 605334361:
				{
					this.claimFreeChest();
					break;
				}
				
				case 1215767060:
				{
					this.buyChestPack(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 548517275:
				{
					this.buyChest(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 2099570109:
				{
					this.tickHeroDeath(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1250239160:
				{
					this.speedUpHeroDeath(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 35587541:
				{
					this.moveHeroToStorage(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1514693623:
				{
					this.addHeroToTrainingGround(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ));
					break;
				}
				
				case 273073495:
				{
					this.AddTutorialOpenCellCoins();
					break;
				}
				
				case 576385524:
				{
					this.AddTutorialDockWoods();
					break;
				}
				
				case 1052683499:
				{
					this.AddTutorialBattleCoins();
					break;
				}
				
				case 423217249:
				{
					this.placeHero(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[2])) ));
					break;
				}
				
				case 634411701:
				{
					this.setBattleReportBattleReward(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 464438091:
				{
					this.setCellBattleReward(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 855050553:
				{
					this.updateCellLevel(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1541034664:
				{
					this.updateMineLevel(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1869366545:
				{
					this.openGlobalMapCell(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 400886147:
				{
					return this.battleEnd(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				case 1415179450:
				{
					this.startNpcChainBattle(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toString(dynargs[1]), haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				case 1100468822:
				{
					this.ResetNpcChainCellBattleProgress(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1051330367:
				{
					this.recordBattleAction(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toDouble(dynargs[1]), haxe.lang.Runtime.toDouble(dynargs[2]), ((int) (haxe.lang.Runtime.toInt(dynargs[3])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[4])) ));
					break;
				}
				
				case 434272409:
				{
					this.startClanWarFirstPeriodBattle(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 1576817510:
				{
					this.startBattleReportBattle(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 17614716:
				{
					this.startCellBattle(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 507370:
				{
					this.abortTraining(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1466000892:
				{
					this.speedUpTraining(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1994408241:
				{
					this.updateAllSquads();
					break;
				}
				
				case 2089607919:
				{
					this.battleRetreat();
					break;
				}
				
				case 209703590:
				{
					this.updateUnits(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1271259257:
				{
					this.abortMineUpgrade(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1774915495:
				{
					this.speedUpMineUpgrade(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1324333238:
				{
					this.finishMineUpgrade(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 559902983:
				{
					this.startMineUpgrade(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]), haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				case 650385846:
				{
					this.abortActionUpgrade(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 869658724:
				{
					this.speedUpActionUpgrade(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 708983603:
				{
					this.finishActionUpgrade(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1112369604:
				{
					this.startActionUpgrade(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]), haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				case 1332425896:
				{
					this.abortUnitUpgrade(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1836082134:
				{
					this.speedUpUnitUpgrade(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1385499877:
				{
					this.finishUnitUpgrade(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 621069622:
				{
					this.startUnitUpgrade(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]), haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				case 518335022:
				{
					this.recruitUnitsToAllSquads(haxe.lang.Runtime.toBool(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 958582993:
				{
					this.recruitUnits(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toString(dynargs[1]), haxe.lang.Runtime.toBool(dynargs[2]), haxe.lang.Runtime.toBool(dynargs[3]));
					break;
				}
				
				case 373340856:
				{
					this.changeEnemy(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1062640133:
				{
					this.useServices();
					break;
				}
				
				case 478733700:
				{
					this.cleanNewAvailableSkins();
					break;
				}
				
				case 1116086970:
				{
					this.setActiveSkinBonus(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 786219606:
				{
					this.setActiveBaseSkin(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 233037168:
				{
					this.loadLayout(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 561134023:
				{
					this.saveLayout(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 958873583:
				{
					this.speedUpMapItemUpgrade(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1453145693:
				{
					this.abortMapItemUpgrade(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1635543616:
				{
					this.finishMapItemUpgrade(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1396308623:
				{
					this.startMapItemUpgrade(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toBool(dynargs[1]), haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				case 1722775704:
				{
					this.collectResource(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1539861103:
				{
					this.removeExpiringMapItem(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 251357104:
				{
					this.expireMapItem(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 691555703:
				{
					this.swapMapItems(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[2])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[3])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[4])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[5])) ));
					break;
				}
				
				case 53981886:
				{
					this.moveMapItem(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[2])) ));
					break;
				}
				
				case 1484295261:
				{
					this.sellMapItem(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 883703745:
				{
					this.speedUpMapItemBuilding(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1584718227:
				{
					this.abortMapItemBuilding(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1457265744:
				{
					this.finishMapItemBuilding(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 244574348:
				{
					this.buyMapItemInSlot(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toString(dynargs[1]), haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				case 96170793:
				{
					this.buyMapItem(haxe.lang.Runtime.toString(dynargs[0]), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[2])) ), haxe.lang.Runtime.toBool(dynargs[3]));
					break;
				}
				
				case 1583967697:
				{
					this.clearMapItemDamage(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 1116091518:
				{
					this.startTutorialStage(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 326782599:
				{
					this.skipTutorStage();
					break;
				}
				
				case 2045239604:
				{
					this.setTrackingId(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toString(dynargs[1]));
					break;
				}
				
				case 1295617166:
				{
					this.setPlayerName(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 2008700245:
				{
					this.setTutorialNpcChainSquadUnits(haxe.lang.Runtime.toString(dynargs[0]), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[2])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[3])) ), haxe.lang.Runtime.toString(dynargs[4]), haxe.lang.Runtime.toBool(dynargs[5]));
					break;
				}
				
				case 1439911959:
				{
					this.setNpcChainSquadUnits(haxe.lang.Runtime.toString(dynargs[0]), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), haxe.lang.Runtime.toString(dynargs[2]), haxe.lang.Runtime.toBool(dynargs[3]));
					break;
				}
				
				case 1372725820:
				{
					this.setNpcChainHero(haxe.lang.Runtime.toString(dynargs[0]), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (haxe.lang.Runtime.toInt(dynargs[2])) ));
					break;
				}
				
				case 600538692:
				{
					this.unlockNpcChain(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 836662891:
				{
					this.lockNpcChain(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 1576973329:
				{
					this.applyBuildingDamage(((object) (dynargs[0]) ), ((int) (haxe.lang.Runtime.toInt(dynargs[1])) ));
					break;
				}
				
				case 1693350201:
				{
					this.applyLastBattleResult(((object) (dynargs[0]) ));
					break;
				}
				
				case 512769893:
				{
					this.applyMineCapture();
					break;
				}
				
				case 1194773393:
				{
					this.acceptTermsOfUse();
					break;
				}
				
				case 1614034486:
				{
					this.setRegion(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1858109352:
				{
					this.recoverNpcChainsSquads(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				case 1972398079:
				{
					this.checkNpcChainsCharge();
					break;
				}
				
				case 107563809:
				{
					this.postNpcChainInboxMessage();
					break;
				}
				
				case 1308959289:
				{
					this.collectNpcChainReward(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 1818957361:
				{
					this.setUpChainEventDifficulty(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toString(dynargs[1]));
					break;
				}
				
				case 2049444298:
				{
					this.updateNpcChains();
					break;
				}
				
				case 1101669346:
				{
					this.updateNpcChainSquads(haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 452203088:
				{
					this.spendExpertiseCards(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ), haxe.lang.Runtime.toInt(dynargs[1]));
					break;
				}
				
				case 1206902536:
				{
					this.tryApplyBattleResult();
					break;
				}
				
				case 345929004:
				{
					this.sessionStart(((int) (haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				case 509857466:
				{
					// Reaching dispatch or doExecute this way skips execute's clan rating check
					// and the commandTime assignment.
					return this.dispatch(haxe.lang.Runtime.toString(dynargs[0]), ((Array) (dynargs[1]) ));
				}
				
				case 1284157930:
				{
					return this.doExecute(haxe.lang.Runtime.toString(dynargs[0]), ((Array) (dynargs[1]) ));
				}
				
				case 725748772:
				{
					this.cleanup();
					break;
				}
				
				case 1275922997:
				{
					// The full command path, including the clan rating check, is taken only
					// through this case or a direct call to execute.
					return this.execute(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toString(dynargs[1]), ((Array) (dynargs[2]) ));
				}
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			// Reached only by the void cases that break out of the switch.
			return default(object);
		}
		
		
		/// <summary>
		/// Adds the two field names before the base adds its own, so dynamic field listings include
		/// commandTime and context.
		/// </summary>
		public override void __hx_getFields(Array baseArr) {
			baseArr.push("commandTime");
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
		
	}
}
