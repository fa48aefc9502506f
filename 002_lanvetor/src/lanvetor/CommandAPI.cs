/*
 * Turns typed C# calls into named commands for one delegate that is supplied when the object is
 * built. Each public method boxes its arguments into a haxe.root.Array in a fixed positional order
 * and pairs them with a command-name string. It also wraps the caller's optional callback in a
 * per-command helper object, and that helper's Delegate is handed over as the completion action.
 * Methods that take C# arrays or a dictionary first copy them into object arrays or a Haxe dynamic
 * object, because the Array is built from object[]. The only state kept is the delegate, and this
 * class imposes no order between calls.
 */
using System;
namespace lanvetor
{
	/// <summary>
	/// Every member below is virtual. A subclass can therefore change how a single command is sent
	/// while the other commands still go through the shared executor field.
	/// </summary>
	public class CommandAPI
	{
		/// <summary>
		/// This is the only state in the class. It is a delegate that takes the command name, the
		/// positional argument Array and a completion action over an untyped object. It is
		/// protected, so subclasses can read or replace it, and nothing in this class reassigns it
		/// after construction.
		/// </summary>
		protected Action<string,haxe.root.Array,Action<object>> executor;
		/// <summary>
		/// The delegate is stored exactly as given. A null is not rejected here, so a null executor
		/// only surfaces later, when the first command invokes it and .NET throws
		/// NullReferenceException.
		/// </summary>
		public CommandAPI( Action<string,haxe.root.Array,Action<object>> executor )
		{
			this.executor = executor;
		}
		
		
		public virtual void SessionStart(int tzOffset, Action _callback = null)
		{
			// The int is boxed as the single Array element. For example, tzOffset 180 yields the
			// name "sessionStart" with a one-element Array holding the boxed 180. The raw callback
			// never reaches the executor; only the helper's Delegate does, so behaviour for the
			// default null callback is decided inside that helper.
			executor("sessionStart", new haxe.root.Array(new object[]{tzOffset}), new Action<object>(new CommandAPI_SessionStart_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		/// <summary>
		/// With no arguments, an empty haxe.root.Array is still built and passed rather than null.
		/// The same holds for every zero-argument command in this class.
		/// </summary>
		public virtual void TryApplyBattleResult(Action _callback = null)
		{
			executor("tryApplyBattleResult", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_TryApplyBattleResult_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// The order heroId, cardsCount is significant, because the executor only sees positions.
		/// Swapping the parameters here would silently exchange the two values on the receiving
		/// side.
		/// </summary>
		public virtual void SpendExpertiseCards(int heroId, int cardsCount, Action _callback = null)
		{
			executor("spendExpertiseCards", new haxe.root.Array(new object[]{heroId, cardsCount}), new Action<object>(new CommandAPI_SpendExpertiseCards_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// The eventId string is passed through unchanged, including null or empty values, since
		/// nothing here checks it.
		/// </summary>
		public virtual void UpdateNpcChainSquads(string eventId, Action _callback = null)
		{
			executor("updateNpcChainSquads", new haxe.root.Array(new object[]{eventId}), new Action<object>(new CommandAPI_UpdateNpcChainSquads_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// This is the no-argument counterpart of the squad update above: it sends only the command
		/// name and an empty Array.
		/// </summary>
		public virtual void UpdateNpcChains(Action _callback = null)
		{
			executor("updateNpcChains", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_UpdateNpcChains_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// Both strings are forwarded as positions 0 and 1, eventId first, then difficulty.
		/// </summary>
		public virtual void SetUpChainEventDifficulty(string eventId, string difficulty, Action _callback = null)
		{
			executor("setUpChainEventDifficulty", new haxe.root.Array(new object[]{eventId, difficulty}), new Action<object>(new CommandAPI_SetUpChainEventDifficulty_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// Sends the reward identifier as the only positional argument. No result type is exposed,
		/// so the callback is a plain Action.
		/// </summary>
		public virtual void CollectNpcChainReward(string rewardId, Action _callback = null)
		{
			executor("collectNpcChainReward", new haxe.root.Array(new object[]{rewardId}), new Action<object>(new CommandAPI_CollectNpcChainReward_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// No arguments are sent; any message content must come from state already held by the
		/// receiver of the command.
		/// </summary>
		public virtual void PostNpcChainInboxMessage(Action _callback = null)
		{
			executor("postNpcChainInboxMessage", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_PostNpcChainInboxMessage_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// This is another argument-free command with the same shape as the other zero-argument
		/// calls.
		/// </summary>
		public virtual void CheckNpcChainsCharge(Action _callback = null)
		{
			executor("checkNpcChainsCharge", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_CheckNpcChainsCharge_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// The bool spendReal is boxed alongside the string. For example, ("e1", true) becomes the
		/// Array ["e1", true] under "recoverNpcChainsSquads".
		/// </summary>
		public virtual void RecoverNpcChainsSquads(string eventId, bool spendReal, Action _callback = null)
		{
			executor("recoverNpcChainsSquads", new haxe.root.Array(new object[]{eventId, spendReal}), new Action<object>(new CommandAPI_RecoverNpcChainsSquads_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// The region string is forwarded as is; no normalisation of case or whitespace happens in
		/// this class.
		/// </summary>
		public virtual void SetRegion(string region, Action _callback = null)
		{
			executor("setRegion", new haxe.root.Array(new object[]{region}), new Action<object>(new CommandAPI_SetRegion_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// Takes no arguments. Calling it twice simply sends the command twice, because this class
		/// keeps no record of earlier calls.
		/// </summary>
		public virtual void AcceptTermsOfUse(Action _callback = null)
		{
			executor("acceptTermsOfUse", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_AcceptTermsOfUse_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		
		
		
		/// <summary>
		/// Argument-free; it follows the same executor pattern as the other no-data commands.
		/// </summary>
		public virtual void ApplyMineCapture(Action _callback = null)
		{
			executor("applyMineCapture", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_ApplyMineCapture_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		
		
		
		/// <summary>
		/// This has the same argument shape as RecoverNpcChainsSquads, with eventId then spendReal,
		/// but a different command name.
		/// </summary>
		public virtual void LockNpcChain(string eventId, bool spendReal, Action _callback = null)
		{
			executor("lockNpcChain", new haxe.root.Array(new object[]{eventId, spendReal}), new Action<object>(new CommandAPI_LockNpcChain_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// Unlike LockNpcChain, only the eventId is sent; there is no spendReal flag.
		/// </summary>
		public virtual void UnlockNpcChain(string eventId, Action _callback = null)
		{
			executor("unlockNpcChain", new haxe.root.Array(new object[]{eventId}), new Action<object>(new CommandAPI_UnlockNpcChain_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// Three positions are sent in the order eventId, squadId, heroId. The two ints are boxed
		/// separately, so a maintainer must not reorder them.
		/// </summary>
		public virtual void SetNpcChainHero(string eventId, int squadId, int heroId, Action _callback = null)
		{
			executor("setNpcChainHero", new haxe.root.Array(new object[]{eventId, squadId, heroId}), new Action<object>(new CommandAPI_SetNpcChainHero_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// Four positions are sent: the event, the squad, the unit definition string and the
		/// spendReal flag.
		/// </summary>
		public virtual void SetNpcChainSquadUnits(string eventId, int squadId, string unitDefId, bool spendReal, Action _callback = null)
		{
			executor("setNpcChainSquadUnits", new haxe.root.Array(new object[]{eventId, squadId, unitDefId, spendReal}), new Action<object>(new CommandAPI_SetNpcChainSquadUnits_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// This is the longest argument list among the chain commands. Six positions are sent, with
		/// groundLevel and numUnits placed between squadId and unitDefId, so a caller that passes
		/// (e, 2, 3, 10, "u", false) produces the Array [e, 2, 3, 10, "u", false].
		/// </summary>
		public virtual void SetTutorialNpcChainSquadUnits(string eventId, int squadId, int groundLevel, int numUnits, string unitDefId, bool spendReal, Action _callback = null)
		{
			executor("setTutorialNpcChainSquadUnits", new haxe.root.Array(new object[]{eventId, squadId, groundLevel, numUnits, unitDefId, spendReal}), new Action<object>(new CommandAPI_SetTutorialNpcChainSquadUnits_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// The name string goes out as given; length or content limits, if any, are not applied
		/// here.
		/// </summary>
		public virtual void SetPlayerName(string name, Action _callback = null)
		{
			executor("setPlayerName", new haxe.root.Array(new object[]{name}), new Action<object>(new CommandAPI_SetPlayerName_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// Two strings are sent, the id first and the source second.
		/// </summary>
		public virtual void SetTrackingId(string id, string source, Action _callback = null)
		{
			executor("setTrackingId", new haxe.root.Array(new object[]{id, source}), new Action<object>(new CommandAPI_SetTrackingId_70__Fun(_callback).Delegate));
		}
		
		
		
		
		/// <summary>
		/// A zero-argument command; which stage is skipped is not chosen by this call.
		/// </summary>
		public virtual void SkipTutorStage(Action _callback = null)
		{
			executor("skipTutorStage", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_SkipTutorStage_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// force defaults to false, so StartTutorialStage("s") sends ["s", false]; a boxed bool is
		/// always present in position 1.
		/// </summary>
		public virtual void StartTutorialStage(string stageId, bool force = false, Action _callback = null)
		{
			executor("startTutorialStage", new haxe.root.Array(new object[]{stageId, force}), new Action<object>(new CommandAPI_StartTutorialStage_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		
		/// <summary>
		/// A single int item id is sent. The map-item commands below mostly share this one-id
		/// shape.
		/// </summary>
		public virtual void ClearMapItemDamage(int itemId, Action _callback = null)
		{
			executor("clearMapItemDamage", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_ClearMapItemDamage_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// Coordinates follow defId as separate boxed ints, so a buy at (4, 7) sends [defId, 4, 7,
		/// spendReal].
		/// </summary>
		public virtual void BuyMapItem(string defId, int x, int y, bool spendReal, Action _callback = null)
		{
			executor("buyMapItem", new haxe.root.Array(new object[]{defId, x, y, spendReal}), new Action<object>(new CommandAPI_BuyMapItem_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// This is a slot-based variant of BuyMapItem that sends a slot string instead of x and y
		/// coordinates.
		/// </summary>
		public virtual void BuyMapItemInSlot(string defId, string slotId, bool spendReal, Action _callback = null)
		{
			executor("buyMapItemInSlot", new haxe.root.Array(new object[]{defId, slotId, spendReal}), new Action<object>(new CommandAPI_BuyMapItemInSlot_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// Only the item id is sent. The finish, abort and speed-up commands for building differ
		/// here only in their command names.
		/// </summary>
		public virtual void FinishMapItemBuilding(int itemId, Action _callback = null)
		{
			executor("finishMapItemBuilding", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_FinishMapItemBuilding_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// Uses the same one-id shape as FinishMapItemBuilding but a different command name.
		/// </summary>
		public virtual void AbortMapItemBuilding(int itemId, Action _callback = null)
		{
			executor("abortMapItemBuilding", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_AbortMapItemBuilding_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// The item id is the only argument; any cost is not passed from here.
		/// </summary>
		public virtual void SpeedUpMapItemBuilding(int itemId, Action _callback = null)
		{
			executor("speedUpMapItemBuilding", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_SpeedUpMapItemBuilding_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// Sends the id of the item to sell; nothing else is sent.
		/// </summary>
		public virtual void SellMapItem(int itemId, Action _callback = null)
		{
			executor("sellMapItem", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_SellMapItem_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// The new position is sent as x then y after the item id, for example [12, 3, 5] for item
		/// 12 moved to (3, 5).
		/// </summary>
		public virtual void MoveMapItem(int itemId, int x, int y, Action _callback = null)
		{
			executor("moveMapItem", new haxe.root.Array(new object[]{itemId, x, y}), new Action<object>(new CommandAPI_MoveMapItem_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// Six ints are sent in two triples, first item then second item, each as id, x, y. Mixing
		/// the triples, for example passing x2 before y1, would move the items to the wrong cells
		/// on the receiving side.
		/// </summary>
		public virtual void SwapMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2, Action _callback = null)
		{
			executor("swapMapItems", new haxe.root.Array(new object[]{itemId1, x1, y1, itemId2, x2, y2}), new Action<object>(new CommandAPI_SwapMapItems_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// A one-id command, paired with RemoveExpiringMapItem below, which uses a different
		/// command name.
		/// </summary>
		public virtual void ExpireMapItem(int itemId, Action _callback = null)
		{
			executor("expireMapItem", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_ExpireMapItem_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// Also takes only the id, so these two expiry commands can be distinguished only by their
		/// command strings.
		/// </summary>
		public virtual void RemoveExpiringMapItem(int itemId, Action _callback = null)
		{
			executor("removeExpiringMapItem", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_RemoveExpiringMapItem_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// The item id selects which item's resource is collected; the amount is not supplied by
		/// the caller.
		/// </summary>
		public virtual void CollectResource(int itemId, Action _callback = null)
		{
			executor("collectResource", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_CollectResource_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// Two bools follow the id, instantly before spendReal. Because both are bools, swapping
		/// them would not be caught by the compiler.
		/// </summary>
		public virtual void StartMapItemUpgrade(int itemId, bool instantly, bool spendReal, Action _callback = null)
		{
			executor("startMapItemUpgrade", new haxe.root.Array(new object[]{itemId, instantly, spendReal}), new Action<object>(new CommandAPI_StartMapItemUpgrade_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// This is the single-id finish step for map item upgrades.
		/// </summary>
		public virtual void FinishMapItemUpgrade(int itemId, Action _callback = null)
		{
			executor("finishMapItemUpgrade", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_FinishMapItemUpgrade_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// This is the single-id abort step for map item upgrades.
		/// </summary>
		public virtual void AbortMapItemUpgrade(int itemId, Action _callback = null)
		{
			executor("abortMapItemUpgrade", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_AbortMapItemUpgrade_70__Fun(_callback).Delegate));
		}
		
		/// <summary>
		/// This is the single-id speed-up step for map item upgrades.
		/// </summary>
		public virtual void SpeedUpMapItemUpgrade(int itemId, Action _callback = null)
		{
			executor("speedUpMapItemUpgrade", new haxe.root.Array(new object[]{itemId}), new Action<object>(new CommandAPI_SpeedUpMapItemUpgrade_70__Fun(_callback).Delegate));
		}
		
		
		
		/// <summary>
		/// The slot number is the only argument. The same int goes to LoadLayout, so the two calls
		/// address the same slot when given the same value.
		/// </summary>
		public virtual void SaveLayout(int slot, Action _callback = null)
		{
			executor("saveLayout", new haxe.root.Array(new object[]{slot}), new Action<object>(new CommandAPI_SaveLayout_70__Fun(_callback).Delegate));
		}
		
		public virtual void LoadLayout(int slot, Action _callback = null)
		{
			// Mirrors SaveLayout by sending the same one-int shape under "loadLayout".
			executor("loadLayout", new haxe.root.Array(new object[]{slot}), new Action<object>(new CommandAPI_LoadLayout_70__Fun(_callback).Delegate));
		}
		
		public virtual void SetActiveBaseSkin(string baseSkinId, Action _callback = null)
		{
			// Sends the skin id string as the sole argument.
			executor("setActiveBaseSkin", new haxe.root.Array(new object[]{baseSkinId}), new Action<object>(new CommandAPI_SetActiveBaseSkin_70__Fun(_callback).Delegate));
		}
		
		public virtual void SetActiveSkinBonus(string baseSkinId, Action _callback = null)
		{
			// The parameter is also named baseSkinId here, and it is sent under a different
			// command name than SetActiveBaseSkin.
			executor("setActiveSkinBonus", new haxe.root.Array(new object[]{baseSkinId}), new Action<object>(new CommandAPI_SetActiveSkinBonus_70__Fun(_callback).Delegate));
		}
		
		public virtual void CleanNewAvailableSkins(Action _callback = null)
		{
			// No arguments; the command name alone identifies the action.
			executor("cleanNewAvailableSkins", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_CleanNewAvailableSkins_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		
		
		
		
		
		
		
		/// <summary>
		/// No arguments are sent with this command.
		/// </summary>
		public virtual void UseServices(Action _callback = null)
		{
			executor("useServices", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_UseServices_70__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void ChangeEnemy(string cellId, Action _callback = null)
		{
			// The cell id string is the only argument.
			executor("changeEnemy", new haxe.root.Array(new object[]{cellId}), new Action<object>(new CommandAPI_ChangeEnemy_70__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void RecruitUnits(int groundId, string unitId, bool spendReal, bool instant, Action _callback = null)
		{
			// Four positions are sent: groundId, unitId, spendReal, instant. The two trailing
			// bools are easy to swap, and the compiler will not catch that.
			executor("recruitUnits", new haxe.root.Array(new object[]{groundId, unitId, spendReal, instant}), new Action<object>(new CommandAPI_RecruitUnits_70__Fun(_callback).Delegate));
		}
		
		public virtual void RecruitUnitsToAllSquads(bool spendReal, bool instant, Action _callback = null)
		{
			// This is the all-squads variant: no ground id, and only the two bools in the order
			// spendReal, instant.
			executor("recruitUnitsToAllSquads", new haxe.root.Array(new object[]{spendReal, instant}), new Action<object>(new CommandAPI_RecruitUnitsToAllSquads_70__Fun(_callback).Delegate));
		}
		
		public virtual void StartUnitUpgrade(string unitDefId, bool instantly, bool spendReal, Action _callback = null)
		{
			// Note that the bool order here is instantly then spendReal, the reverse of
			// RecruitUnits, which puts spendReal before instant.
			executor("startUnitUpgrade", new haxe.root.Array(new object[]{unitDefId, instantly, spendReal}), new Action<object>(new CommandAPI_StartUnitUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void FinishUnitUpgrade(string unitDefId, Action _callback = null)
		{
			// Sends the unit definition id. The finish, speed-up and abort unit-upgrade commands
			// all share this one-string shape.
			executor("finishUnitUpgrade", new haxe.root.Array(new object[]{unitDefId}), new Action<object>(new CommandAPI_FinishUnitUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void SpeedUpUnitUpgrade(string unitDefId, Action _callback = null)
		{
			// One string argument; the command name alone separates it from finishing or aborting.
			executor("speedUpUnitUpgrade", new haxe.root.Array(new object[]{unitDefId}), new Action<object>(new CommandAPI_SpeedUpUnitUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void AbortUnitUpgrade(string unitDefId, Action _callback = null)
		{
			// One string argument under "abortUnitUpgrade".
			executor("abortUnitUpgrade", new haxe.root.Array(new object[]{unitDefId}), new Action<object>(new CommandAPI_AbortUnitUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void StartActionUpgrade(string actionDefId, bool instantly, bool spendReal, Action _callback = null)
		{
			// Action upgrades reuse the unit-upgrade pattern: an id string, then instantly, then
			// spendReal.
			executor("startActionUpgrade", new haxe.root.Array(new object[]{actionDefId, instantly, spendReal}), new Action<object>(new CommandAPI_StartActionUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void FinishActionUpgrade(string actionDefId, Action _callback = null)
		{
			// One string argument: the action definition id.
			executor("finishActionUpgrade", new haxe.root.Array(new object[]{actionDefId}), new Action<object>(new CommandAPI_FinishActionUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void SpeedUpActionUpgrade(string actionDefId, Action _callback = null)
		{
			// One string argument under "speedUpActionUpgrade".
			executor("speedUpActionUpgrade", new haxe.root.Array(new object[]{actionDefId}), new Action<object>(new CommandAPI_SpeedUpActionUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void AbortActionUpgrade(string actionDefId, Action _callback = null)
		{
			// One string argument under "abortActionUpgrade".
			executor("abortActionUpgrade", new haxe.root.Array(new object[]{actionDefId}), new Action<object>(new CommandAPI_AbortActionUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void StartMineUpgrade(string mineDefId, bool instantly, bool spendReal, Action _callback = null)
		{
			// Mine upgrades follow the same start, finish, speed-up, abort shape, with an id
			// string in position 0.
			executor("startMineUpgrade", new haxe.root.Array(new object[]{mineDefId, instantly, spendReal}), new Action<object>(new CommandAPI_StartMineUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void FinishMineUpgrade(string mineDefId, Action _callback = null)
		{
			// Sends the mine definition id only.
			executor("finishMineUpgrade", new haxe.root.Array(new object[]{mineDefId}), new Action<object>(new CommandAPI_FinishMineUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void SpeedUpMineUpgrade(string mineDefId, Action _callback = null)
		{
			// Sends the mine definition id only.
			executor("speedUpMineUpgrade", new haxe.root.Array(new object[]{mineDefId}), new Action<object>(new CommandAPI_SpeedUpMineUpgrade_70__Fun(_callback).Delegate));
		}
		
		public virtual void AbortMineUpgrade(string mineDefId, Action _callback = null)
		{
			// Sends the mine definition id only.
			executor("abortMineUpgrade", new haxe.root.Array(new object[]{mineDefId}), new Action<object>(new CommandAPI_AbortMineUpgrade_70__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void UpdateUnits(int groundId, Action _callback = null)
		{
			// A single int groundId; SpeedUpTraining and AbortTraining below take the same one-int
			// shape.
			executor("updateUnits", new haxe.root.Array(new object[]{groundId}), new Action<object>(new CommandAPI_UpdateUnits_70__Fun(_callback).Delegate));
		}
		
		public virtual void BattleRetreat(Action _callback = null)
		{
			// An argument-free command.
			executor("battleRetreat", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_BattleRetreat_70__Fun(_callback).Delegate));
		}
		
		public virtual void UpdateAllSquads(Action _callback = null)
		{
			// An argument-free command, unlike UpdateUnits, which targets one ground.
			executor("updateAllSquads", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_UpdateAllSquads_70__Fun(_callback).Delegate));
		}
		
		public virtual void SpeedUpTraining(int groundId, Action _callback = null)
		{
			// The groundId is the only argument.
			executor("speedUpTraining", new haxe.root.Array(new object[]{groundId}), new Action<object>(new CommandAPI_SpeedUpTraining_70__Fun(_callback).Delegate));
		}
		
		public virtual void AbortTraining(int groundId, Action _callback = null)
		{
			// The groundId is the only argument.
			executor("abortTraining", new haxe.root.Array(new object[]{groundId}), new Action<object>(new CommandAPI_AbortTraining_70__Fun(_callback).Delegate));
		}
		
		public virtual void StartCellBattle(string cellId, bool spendReal, Action _callback = null)
		{
			// The cell id is followed by spendReal, giving a two-element Array.
			executor("startCellBattle", new haxe.root.Array(new object[]{cellId, spendReal}), new Action<object>(new CommandAPI_StartCellBattle_70__Fun(_callback).Delegate));
		}
		
		public virtual void StartBattleReportBattle(int battleReportId, bool spendReal, Action _callback = null)
		{
			// This uses the same shape as StartCellBattle but with an int report id in position 0.
			executor("startBattleReportBattle", new haxe.root.Array(new object[]{battleReportId, spendReal}), new Action<object>(new CommandAPI_StartBattleReportBattle_70__Fun(_callback).Delegate));
		}
		
		public virtual void StartClanWarFirstPeriodBattle(int districtId, bool spendReal, Action _callback = null)
		{
			// An int district id followed by spendReal is sent.
			executor("startClanWarFirstPeriodBattle", new haxe.root.Array(new object[]{districtId, spendReal}), new Action<object>(new CommandAPI_StartClanWarFirstPeriodBattle_70__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void RecordBattleAction(string name, double posX, double posY, int arg, int time, Action _callback = null)
		{
			// The doubles posX and posY are boxed as double, not converted to int, so fractional
			// positions such as 10.5 reach the executor intact. Position 0 is the action name, and
			// the last two positions are the int arg and time.
			executor("recordBattleAction", new haxe.root.Array(new object[]{name, posX, posY, arg, time}), new Action<object>(new CommandAPI_RecordBattleAction_70__Fun(_callback).Delegate));
		}
		
		public virtual void ResetNpcChainCellBattleProgress(string defId, Action _callback = null)
		{
			// The command string here starts with a capital R. It is sent exactly as written, so
			// the receiver must recognise it in that spelling.
			executor("ResetNpcChainCellBattleProgress", new haxe.root.Array(new object[]{defId}), new Action<object>(new CommandAPI_ResetNpcChainCellBattleProgress_70__Fun(_callback).Delegate));
		}
		
		public virtual void StartNpcChainBattle(string eventId, string cellId, bool spendReal, Action _callback = null)
		{
			// Three positions are sent: eventId, cellId, spendReal.
			executor("startNpcChainBattle", new haxe.root.Array(new object[]{eventId, cellId, spendReal}), new Action<object>(new CommandAPI_StartNpcChainBattle_70__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void BattleEnd(int duration, Action<lanvetor.evtedor.modules.battleModule.EndBattleResult> _callback = null)
		{
			// The callback is typed with EndBattleResult, yet the executor still receives an
			// Action<object>. Turning the untyped completion value into that type is left to the
			// helper built from _callback, which is of a different helper class than the
			// plain-Action commands use.
			executor("battleEnd", new haxe.root.Array(new object[]{duration}), new Action<object>(new CommandAPI_BattleEnd_88__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void OpenGlobalMapCell(string cellId, bool spendReal, Action _callback = null)
		{
			// The cell id is followed by the spendReal flag.
			executor("openGlobalMapCell", new haxe.root.Array(new object[]{cellId, spendReal}), new Action<object>(new CommandAPI_OpenGlobalMapCell_70__Fun(_callback).Delegate));
		}
		
		
		public virtual void UpdateMineLevel(string cellId, Action _callback = null)
		{
			// The cell id is the only argument.
			executor("updateMineLevel", new haxe.root.Array(new object[]{cellId}), new Action<object>(new CommandAPI_UpdateMineLevel_70__Fun(_callback).Delegate));
		}
		
		public virtual void UpdateCellLevel(string cellId, Action _callback = null)
		{
			// The cell id is the only argument; the command name differs from UpdateMineLevel.
			executor("updateCellLevel", new haxe.root.Array(new object[]{cellId}), new Action<object>(new CommandAPI_UpdateCellLevel_70__Fun(_callback).Delegate));
		}
		
		public virtual void SetCellBattleReward(string cellId, Action _callback = null)
		{
			// The cell id is the only argument.
			executor("setCellBattleReward", new haxe.root.Array(new object[]{cellId}), new Action<object>(new CommandAPI_SetCellBattleReward_70__Fun(_callback).Delegate));
		}
		
		public virtual void SetBattleReportBattleReward(int battleReportId, Action _callback = null)
		{
			// The int report id is the only argument.
			executor("setBattleReportBattleReward", new haxe.root.Array(new object[]{battleReportId}), new Action<object>(new CommandAPI_SetBattleReportBattleReward_70__Fun(_callback).Delegate));
		}
		
		
		public virtual void PlaceHero(int heroId, int x, int y, Action _callback = null)
		{
			// Three ints are sent in the order heroId, x, y, the same layout as MoveMapItem.
			executor("placeHero", new haxe.root.Array(new object[]{heroId, x, y}), new Action<object>(new CommandAPI_PlaceHero_70__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void AddTutorialBattleCoins(Action _callback = null)
		{
			// These three tutorial commands send names with a capital first letter, unlike most
			// commands here. The strings must be kept exactly as written, and each sends an empty
			// Array.
			executor("AddTutorialBattleCoins", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_AddTutorialBattleCoins_70__Fun(_callback).Delegate));
		}
		
		public virtual void AddTutorialDockWoods(Action _callback = null)
		{
			// Capitalised command name, no arguments.
			executor("AddTutorialDockWoods", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_AddTutorialDockWoods_70__Fun(_callback).Delegate));
		}
		
		public virtual void AddTutorialOpenCellCoins(Action _callback = null)
		{
			// Capitalised command name, no arguments.
			executor("AddTutorialOpenCellCoins", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_AddTutorialOpenCellCoins_70__Fun(_callback).Delegate));
		}
		
		public virtual void AddHeroToTrainingGround(int squadId, int heroId, Action _callback = null)
		{
			// The order is squadId then heroId, the reverse of the hero-first order used by most
			// hero commands below.
			executor("addHeroToTrainingGround", new haxe.root.Array(new object[]{squadId, heroId}), new Action<object>(new CommandAPI_AddHeroToTrainingGround_70__Fun(_callback).Delegate));
		}
		
		public virtual void MoveHeroToStorage(int heroId, Action _callback = null)
		{
			// The hero id is the only argument.
			executor("moveHeroToStorage", new haxe.root.Array(new object[]{heroId}), new Action<object>(new CommandAPI_MoveHeroToStorage_70__Fun(_callback).Delegate));
		}
		
		public virtual void SpeedUpHeroDeath(int heroId, Action _callback = null)
		{
			// The hero id is the only argument.
			executor("speedUpHeroDeath", new haxe.root.Array(new object[]{heroId}), new Action<object>(new CommandAPI_SpeedUpHeroDeath_70__Fun(_callback).Delegate));
		}
		
		public virtual void TickHeroDeath(int heroId, Action _callback = null)
		{
			// The hero id is the only argument; it shares its shape with SpeedUpHeroDeath.
			executor("tickHeroDeath", new haxe.root.Array(new object[]{heroId}), new Action<object>(new CommandAPI_TickHeroDeath_70__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void BuyChest(string defId, Action _callback = null)
		{
			// The definition id string is the only argument.
			executor("buyChest", new haxe.root.Array(new object[]{defId}), new Action<object>(new CommandAPI_BuyChest_70__Fun(_callback).Delegate));
		}
		
		public virtual void BuyChestPack(string defId, Action _callback = null)
		{
			// The definition id string is the only argument, sent under "buyChestPack".
			executor("buyChestPack", new haxe.root.Array(new object[]{defId}), new Action<object>(new CommandAPI_BuyChestPack_70__Fun(_callback).Delegate));
		}
		
		public virtual void ClaimFreeChest(Action _callback = null)
		{
			// No arguments; the free chest is not selected by the caller.
			executor("claimFreeChest", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_ClaimFreeChest_70__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void ClearObstacle(int itemId, bool spendReal, Action _callback = null)
		{
			// The item id is followed by spendReal.
			executor("clearObstacle", new haxe.root.Array(new object[]{itemId, spendReal}), new Action<object>(new CommandAPI_ClearObstacle_70__Fun(_callback).Delegate));
		}
		
		public virtual void CollectTribute(string resType, Action _callback = null)
		{
			// The resource type string is passed as the sole argument.
			executor("collectTribute", new haxe.root.Array(new object[]{resType}), new Action<object>(new CommandAPI_CollectTribute_70__Fun(_callback).Delegate));
		}
		
		public virtual void CollectSubscriptionReward(Action<string> _callback = null)
		{
			// The callback receives a string result. As with other typed callbacks, the cast or
			// conversion from the untyped completion value is left to the helper built here, not
			// to this class.
			executor("collectSubscriptionReward", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_CollectSubscriptionReward_88__Fun(_callback).Delegate));
		}
		
		public virtual void CollectDockResources(Action _callback = null)
		{
			// An argument-free command.
			executor("collectDockResources", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_CollectDockResources_70__Fun(_callback).Delegate));
		}
		
		
		
		
		public virtual void MarkHeroAsViewed(int heroId, Action _callback = null)
		{
			// The hero id is the only argument.
			executor("markHeroAsViewed", new haxe.root.Array(new object[]{heroId}), new Action<object>(new CommandAPI_MarkHeroAsViewed_70__Fun(_callback).Delegate));
		}
		
		public virtual void FuseHero(int heroId, bool spendReal, Action _callback = null)
		{
			// The hero id is followed by spendReal.
			executor("fuseHero", new haxe.root.Array(new object[]{heroId, spendReal}), new Action<object>(new CommandAPI_FuseHero_70__Fun(_callback).Delegate));
		}
		
		public virtual void BoostHero(int heroId, System.Collections.Generic.Dictionary<string, int> consumables, int[] heroes, bool spendReal, Action<lanvetor.evtedor.modules.heroes.heroBoostModule.BoostResult> _callback = null)
		{
			// A Haxe dynamic object is started with four empty arrays, so it has no fields. Each
			// dictionary entry then becomes a named field.
			object consumablesObject = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			// Each dictionary key is copied as a field name with its int value. For example, {"a":
			// 2, "b": 1} yields fields a = 2 and b = 1. A Dictionary cannot hold duplicate keys,
			// so no field is set twice. A null dictionary makes the foreach throw
			// NullReferenceException before anything is sent.
			foreach (System.Collections.Generic.KeyValuePair<string, int> consumable in consumables)
			{
				haxe.root.Reflect.setField(consumablesObject, consumable.Key, consumable.Value);
			}
			// The int[] is copied element by element into object[] because haxe.root.Array is
			// built from object[]. For example, {5, 9} becomes boxed 5 and 9. An empty array gives
			// an empty Array, and a null array throws at heroes.Length.
			object[] heroIds = new object[heroes.Length];
			for (int i = 0; i < heroes.Length; i++)
			{
				heroIds[i] = heroes[i];
			}
			// The final Array nests two structures: position 1 is the dynamic object and position
			// 2 is a nested haxe.root.Array of hero ids, while position 3 is the spendReal flag.
			executor("boostHero", new haxe.root.Array(new object[]{heroId, consumablesObject, new haxe.root.Array(heroIds), spendReal}), new Action<object>(new CommandAPI_BoostHero_88__Fun(_callback).Delegate));
		}
		
		public virtual void SacrificeHeroesForSkillSlot(int heroId, int[] heroes, bool spendReal, Action _callback = null)
		{
			// The same int-to-object copy as in BoostHero, needed so the hero ids can be wrapped
			// in a nested haxe.root.Array.
			object[] heroIds = new object[heroes.Length];
			for (int i = 0; i < heroes.Length; i++)
			{
				heroIds[i] = heroes[i];
			}
			// The three positions are the target hero, the nested Array of sacrificed ids and the
			// flag.
			executor("sacrificeHeroesForSkillSlot", new haxe.root.Array(new object[]{heroId, new haxe.root.Array(heroIds), spendReal}), new Action<object>(new CommandAPI_SacrificeHeroesForSkillSlot_70__Fun(_callback).Delegate));
		}
		
		public virtual void SacrificeHeroesForRareSkill(int heroId, int[] heroes, bool spendReal, Action _callback = null)
		{
			// This is identical in shape to SacrificeHeroesForSkillSlot; only the command string
			// differs.
			object[] heroIds = new object[heroes.Length];
			for (int i = 0; i < heroes.Length; i++)
			{
				heroIds[i] = heroes[i];
			}
			// The nested Array is built fresh on each call, so later changes to the caller's int[]
			// do not alter it.
			executor("sacrificeHeroesForRareSkill", new haxe.root.Array(new object[]{heroId, new haxe.root.Array(heroIds), spendReal}), new Action<object>(new CommandAPI_SacrificeHeroesForRareSkill_70__Fun(_callback).Delegate));
		}
		
		public virtual void ChangeRandomRareSkill(int heroId, Action _callback = null)
		{
			// The hero id is the only argument.
			executor("changeRandomRareSkill", new haxe.root.Array(new object[]{heroId}), new Action<object>(new CommandAPI_ChangeRandomRareSkill_70__Fun(_callback).Delegate));
		}
		
		public virtual void ClearNotAppliedSlotSkillData(int heroId, Action _callback = null)
		{
			// The hero id is the only argument.
			executor("clearNotAppliedSlotSkillData", new haxe.root.Array(new object[]{heroId}), new Action<object>(new CommandAPI_ClearNotAppliedSlotSkillData_70__Fun(_callback).Delegate));
		}
		
		public virtual void ClearNotAppliedRareSkillData(int heroId, Action _callback = null)
		{
			// The hero id is the only argument, under the rare-skill variant of the name.
			executor("clearNotAppliedRareSkillData", new haxe.root.Array(new object[]{heroId}), new Action<object>(new CommandAPI_ClearNotAppliedRareSkillData_70__Fun(_callback).Delegate));
		}
		
		public virtual void SetSkillIntoSlot(int heroId, int slotNumber, Action _callback = null)
		{
			// The hero id is followed by the slot number.
			executor("setSkillIntoSlot", new haxe.root.Array(new object[]{heroId, slotNumber}), new Action<object>(new CommandAPI_SetSkillIntoSlot_70__Fun(_callback).Delegate));
		}
		
		public virtual void SetRareSkill(int heroId, Action _callback = null)
		{
			// The hero id is the only argument.
			executor("setRareSkill", new haxe.root.Array(new object[]{heroId}), new Action<object>(new CommandAPI_SetRareSkill_70__Fun(_callback).Delegate));
		}
		
		public virtual void GetHeroesForSkillsTutorial(Action<int> _callback = null)
		{
			// The int callback gets its value through the helper. The request itself carries no
			// arguments.
			executor("getHeroesForSkillsTutorial", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_GetHeroesForSkillsTutorial_88__Fun(_callback).Delegate));
		}
		
		
		public virtual void ActivateBuff(string buffId, bool free, Action _callback = null)
		{
			// The buff id is followed by the bool free.
			executor("activateBuff", new haxe.root.Array(new object[]{buffId, free}), new Action<object>(new CommandAPI_ActivateBuff_70__Fun(_callback).Delegate));
		}
		
		public virtual void DeactivateBuff(string buffId, Action _callback = null)
		{
			// The buff id alone is sent; there is no free flag on deactivation.
			executor("deactivateBuff", new haxe.root.Array(new object[]{buffId}), new Action<object>(new CommandAPI_DeactivateBuff_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		public virtual void MarkReportsAsViewed(string[] types, Action _callback = null)
		{
			// The string[] is copied into object[] so it can become a nested haxe.root.Array. A
			// null types array throws at types.Length before the executor runs.
			object[] typeValues = new object[types.Length];
			for (int i = 0; i < types.Length; i++)
			{
				typeValues[i] = types[i];
			}
			// The outer Array has exactly one element, the nested Array of type strings, rather
			// than the strings spread as separate positions.
			executor("markReportsAsViewed", new haxe.root.Array(new object[]{new haxe.root.Array(typeValues)}), new Action<object>(new CommandAPI_MarkReportsAsViewed_70__Fun(_callback).Delegate));
		}
		
		
		
		
		public virtual void RemoveBattleReports(string[] types, Action _callback = null)
		{
			// The same copy as in MarkReportsAsViewed, done independently here.
			object[] typeValues = new object[types.Length];
			for (int i = 0; i < types.Length; i++)
			{
				typeValues[i] = types[i];
			}
			// As above, the types are sent nested, as a single positional argument.
			executor("removeBattleReports", new haxe.root.Array(new object[]{new haxe.root.Array(typeValues)}), new Action<object>(new CommandAPI_RemoveBattleReports_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		
		
		
		public virtual void SpawnEnemy(Action _callback = null)
		{
			// An argument-free command.
			executor("spawnEnemy", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_SpawnEnemy_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		public virtual void TickTemporaryBuffCellCooldown(string cellId, Action _callback = null)
		{
			// The cell id is the only argument.
			executor("tickTemporaryBuffCellCooldown", new haxe.root.Array(new object[]{cellId}), new Action<object>(new CommandAPI_TickTemporaryBuffCellCooldown_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		public virtual void UpdateMissions(Action _callback = null)
		{
			// An argument-free command.
			executor("updateMissions", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_UpdateMissions_70__Fun(_callback).Delegate));
		}
		
		public virtual void StartMissionStageQuest(string missionType, string reputation, Action _callback = null)
		{
			// Two strings are sent: the mission type first, then the reputation.
			executor("startMissionStageQuest", new haxe.root.Array(new object[]{missionType, reputation}), new Action<object>(new CommandAPI_StartMissionStageQuest_70__Fun(_callback).Delegate));
		}
		
		public virtual void SkipMissionStageQuest(string missionType, Action _callback = null)
		{
			// The mission type is the only argument.
			executor("skipMissionStageQuest", new haxe.root.Array(new object[]{missionType}), new Action<object>(new CommandAPI_SkipMissionStageQuest_70__Fun(_callback).Delegate));
		}
		
		public virtual void MarkMissionAsSeen(Action _callback = null)
		{
			// No arguments, so no particular mission is named by the caller.
			executor("markMissionAsSeen", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_MarkMissionAsSeen_70__Fun(_callback).Delegate));
		}
		
		public virtual void FinishMissionByTime(string missionType, Action _callback = null)
		{
			// The mission type is the only argument.
			executor("finishMissionByTime", new haxe.root.Array(new object[]{missionType}), new Action<object>(new CommandAPI_FinishMissionByTime_70__Fun(_callback).Delegate));
		}
		
		public virtual void RemoveFinishedMission(string missionType, Action<lanvetor.evtedor.gameData.CollectQuestRewardResult> _callback = null)
		{
			// This command carries a result: the callback is typed with CollectQuestRewardResult
			// and served through a helper wrapper.
			executor("removeFinishedMission", new haxe.root.Array(new object[]{missionType}), new Action<object>(new CommandAPI_RemoveFinishedMission_88__Fun(_callback).Delegate));
		}
		
		public virtual void CollectMissionQuestReward(string missionType, bool forceCollect, Action<lanvetor.evtedor.gameData.CollectQuestRewardResult> _callback = null)
		{
			// The mission type is followed by the forceCollect flag; the callback has the same
			// result type as RemoveFinishedMission.
			executor("collectMissionQuestReward", new haxe.root.Array(new object[]{missionType, forceCollect}), new Action<object>(new CommandAPI_CollectMissionQuestReward_88__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void CollectHeroTombs(Action _callback = null)
		{
			// An argument-free command.
			executor("collectHeroTombs", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_CollectHeroTombs_70__Fun(_callback).Delegate));
		}
		
		public virtual void CollectAchievementReward(string achievementId, Action _callback = null)
		{
			// The achievement id string is the only argument.
			executor("collectAchievementReward", new haxe.root.Array(new object[]{achievementId}), new Action<object>(new CommandAPI_CollectAchievementReward_70__Fun(_callback).Delegate));
		}
		
		public virtual void ClaimDailyReward(int rewardId, Action<lanvetor.evtedor.gameData.OpenChestResult[]> _callback = null)
		{
			// The int reward id is sent, and the callback expects an array of OpenChestResult from
			// its helper.
			executor("claimDailyReward", new haxe.root.Array(new object[]{rewardId}), new Action<object>(new CommandAPI_ClaimDailyReward_88__Fun(_callback).Delegate));
		}
		
		public virtual void DeleteInboxMessage(string id, Action _callback = null)
		{
			// The message id string is the only argument.
			executor("deleteInboxMessage", new haxe.root.Array(new object[]{id}), new Action<object>(new CommandAPI_DeleteInboxMessage_70__Fun(_callback).Delegate));
		}
		
		public virtual void ClaimInboxMessageRewards(string id, Action<lanvetor.evtedor.gameData.OpenChestResultInfo[]> _callback = null)
		{
			// This uses the same id shape as DeleteInboxMessage, but the callback is typed with
			// OpenChestResultInfo[].
			executor("claimInboxMessageRewards", new haxe.root.Array(new object[]{id}), new Action<object>(new CommandAPI_ClaimInboxMessageRewards_88__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		
		public virtual void ClearCurrentAdviceId(Action _callback = null)
		{
			// An argument-free command that pairs with SetCurrentAdviceId.
			executor("clearCurrentAdviceId", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_ClearCurrentAdviceId_70__Fun(_callback).Delegate));
		}
		
		
		public virtual void SetCurrentAdviceId(int adviceId, string data, Action _callback = null)
		{
			// The int advice id is followed by a free-form data string.
			executor("setCurrentAdviceId", new haxe.root.Array(new object[]{adviceId, data}), new Action<object>(new CommandAPI_SetCurrentAdviceId_70__Fun(_callback).Delegate));
		}
		
		
		public virtual void StartChainEvent(string eventId, Action _callback = null)
		{
			// The event id string is the only argument.
			executor("startChainEvent", new haxe.root.Array(new object[]{eventId}), new Action<object>(new CommandAPI_StartChainEvent_70__Fun(_callback).Delegate));
		}
		
		
		public virtual void PurchaseResourceSale(Action<int> _callback = null)
		{
			// No arguments; the int result arrives through the helper.
			executor("purchaseResourceSale", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_PurchaseResourceSale_88__Fun(_callback).Delegate));
		}

		public virtual void FinishSale(string saleId, Action _callback = null)
		{
			// The sale id string is the only argument.
			executor("finishSale", new haxe.root.Array(new object[]{saleId}), new Action<object>(new CommandAPI_FinishSale_70__Fun(_callback).Delegate));
		}
		
		
		
		
		public virtual void SavePaymentData(string productId, Action _callback = null)
		{
			// The product id string is the only argument.
			executor("savePaymentData", new haxe.root.Array(new object[]{productId}), new Action<object>(new CommandAPI_SavePaymentData_70__Fun(_callback).Delegate));
		}
		
		
		public virtual void ApplyFacebookReward(bool applyReward, Action _callback = null)
		{
			// The single bool argument is boxed and sent as is.
			executor("applyFacebookReward", new haxe.root.Array(new object[]{applyReward}), new Action<object>(new CommandAPI_ApplyFacebookReward_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		public virtual void StartWatchVideoAd(string adContentOption, string lastRewardedVideoMapIdForSpeedUp, Action _callback = null)
		{
			// Two strings are sent in order; either may be null, since nothing here checks them.
			executor("startWatchVideoAd", new haxe.root.Array(new object[]{adContentOption, lastRewardedVideoMapIdForSpeedUp}), new Action<object>(new CommandAPI_StartWatchVideoAd_70__Fun(_callback).Delegate));
		}
		
		public virtual void RecieveVideoAdRewardSurprise(Action<System.Collections.Generic.Dictionary<string,int>> _callback = null)
		{
			// The callback expects a string-to-int dictionary, produced by the helper from the
			// untyped completion value.
			executor("recieveVideoAdRewardSurprise", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_RecieveVideoAdRewardSurprise_88__Fun(_callback).Delegate));
		}

		public virtual void UpdateDailyRewardsChain(Action _callback = null)
		{
			// An argument-free command.
			executor("updateDailyRewardsChain", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_UpdateDailyRewardsChain_70__Fun(_callback).Delegate));
		}
		
		
		public virtual void TickTournamentEnd(Action _callback = null)
		{
			// An argument-free command.
			executor("tickTournamentEnd", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_TickTournamentEnd_70__Fun(_callback).Delegate));
		}
		
		public virtual void ReceiveTournamentReward(Action<lanvetor.evtedor.defData.TournamentPromoteReward> _callback = null)
		{
			// No arguments are sent; the result type for the callback is TournamentPromoteReward.
			executor("receiveTournamentReward", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_ReceiveTournamentReward_88__Fun(_callback).Delegate));
		}
		
		
		public virtual void PreprocessPrizePack(Action _callback = null)
		{
			// An argument-free command.
			executor("preprocessPrizePack", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_PreprocessPrizePack_70__Fun(_callback).Delegate));
		}
		
		
		public virtual void UpdateContracts(Action _callback = null)
		{
			// No arguments, unlike UpdateContract, which targets a single slot.
			executor("updateContracts", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_UpdateContracts_70__Fun(_callback).Delegate));
		}
		
		
		public virtual void UpdateContract(int contractSlotId, bool needAvailableToAddCheck, bool speedUp, Action _callback = null)
		{
			// Three positions are sent: the slot id, then needAvailableToAddCheck, then speedUp.
			// The two bools are not protected against being swapped.
			executor("updateContract", new haxe.root.Array(new object[]{contractSlotId, needAvailableToAddCheck, speedUp}), new Action<object>(new CommandAPI_UpdateContract_70__Fun(_callback).Delegate));
		}
		
		public virtual void StartContract(int contractSlotId, bool spendReal, Action _callback = null)
		{
			// The slot id is followed by spendReal.
			executor("startContract", new haxe.root.Array(new object[]{contractSlotId, spendReal}), new Action<object>(new CommandAPI_StartContract_70__Fun(_callback).Delegate));
		}
		
		public virtual void FinishContract(int contractSlotId, bool speedUp, Action _callback = null)
		{
			// The slot id is followed by speedUp.
			executor("finishContract", new haxe.root.Array(new object[]{contractSlotId, speedUp}), new Action<object>(new CommandAPI_FinishContract_70__Fun(_callback).Delegate));
		}
		
		public virtual void ResetCompletedContractsCount(Action _callback = null)
		{
			// An argument-free command.
			executor("resetCompletedContractsCount", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_ResetCompletedContractsCount_70__Fun(_callback).Delegate));
		}
		
		public virtual void CollectContractReward(int contractSlotId, Action<lanvetor.evtedor.gameData.CollectContractRewardResult> _callback = null)
		{
			// The slot id alone is sent, and a typed contract-reward result is delivered through
			// the helper.
			executor("collectContractReward", new haxe.root.Array(new object[]{contractSlotId}), new Action<object>(new CommandAPI_CollectContractReward_88__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void CollectAirportOverheadResources(Action _callback = null)
		{
			// An argument-free command.
			executor("collectAirportOverheadResources", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_CollectAirportOverheadResources_70__Fun(_callback).Delegate));
		}
		
		public virtual void ReplaceContract(int contractSlotId, Action _callback = null)
		{
			// The slot id is the only argument.
			executor("replaceContract", new haxe.root.Array(new object[]{contractSlotId}), new Action<object>(new CommandAPI_ReplaceContract_70__Fun(_callback).Delegate));
		}

		

		public virtual void RefreshBlackMarket(bool force, Action _callback = null)
		{
			// The single force flag is sent as a boxed bool.
			executor("refreshBlackMarket", new haxe.root.Array(new object[]{force}), new Action<object>(new CommandAPI_RefreshBlackMarket_70__Fun(_callback).Delegate));
		}

		public virtual void BuyBlackMarketItem(string id, int count, bool spendReal, Action<lanvetor.evtedor.gameData.OpenChestResult> _callback = null)
		{
			// Three positions are sent: the item id string, the count and spendReal. A typed
			// OpenChestResult comes back through the helper.
			executor("buyBlackMarketItem", new haxe.root.Array(new object[]{id, count, spendReal}), new Action<object>(new CommandAPI_BuyBlackMarketItem_88__Fun(_callback).Delegate));
		}
		
		
		public virtual void GiveResourcesForCraftTutorial(Action _callback = null)
		{
			// An argument-free command.
			executor("giveResourcesForCraftTutorial", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_GiveResourcesForCraftTutorial_70__Fun(_callback).Delegate));
		}
		
		public virtual void CheckStateForClanWarTutorial(Action _callback = null)
		{
			// An argument-free command.
			executor("checkStateForClanWarTutorial", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_CheckStateForClanWarTutorial_70__Fun(_callback).Delegate));
		}
		
		public virtual void TryResetClanDonateResourcesLimit(Action _callback = null)
		{
			// An argument-free command; the "ForReal" counterpart follows.
			executor("tryResetClanDonateResourcesLimit", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_TryResetClanDonateResourcesLimit_70__Fun(_callback).Delegate));
		}
		
		public virtual void ResetClanDonateResourcesLimitForReal(Action _callback = null)
		{
			// An argument-free command with a different name from the "Try" variant.
			executor("resetClanDonateResourcesLimitForReal", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_ResetClanDonateResourcesLimitForReal_70__Fun(_callback).Delegate));
		}
		
		public virtual void SetClanWarHero(int attackId, int squadId, int heroId, Action _callback = null)
		{
			// Three ints are sent: attackId, squadId, heroId.
			executor("setClanWarHero", new haxe.root.Array(new object[]{attackId, squadId, heroId}), new Action<object>(new CommandAPI_SetClanWarHero_70__Fun(_callback).Delegate));
		}
		
		public virtual void SetClanWarUnits(int attackId, int squadId, string unitId, bool spendReal, Action _callback = null)
		{
			// This follows the same attack and squad layout as SetClanWarHero, but with a unit
			// string and spendReal in positions 2 and 3.
			executor("setClanWarUnits", new haxe.root.Array(new object[]{attackId, squadId, unitId, spendReal}), new Action<object>(new CommandAPI_SetClanWarUnits_70__Fun(_callback).Delegate));
		}
		
		public virtual void SkipClanChatTutorial(Action _callback = null)
		{
			// An argument-free command.
			executor("skipClanChatTutorial", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_SkipClanChatTutorial_70__Fun(_callback).Delegate));
		}
		
		public virtual void BornRareHero(string defId, int[] heroes, Action _callback = null)
		{
			// The int ids are copied into object[] for the nested Array, exactly as in the
			// sacrifice commands.
			object[] heroIds = new object[heroes.Length];
			for (int i = 0; i < heroes.Length; i++)
			{
				heroIds[i] = heroes[i];
			}
			// The definition id comes first, followed by the nested Array of hero ids.
			executor("bornRareHero", new haxe.root.Array(new object[]{defId, new haxe.root.Array(heroIds)}), new Action<object>(new CommandAPI_BornRareHero_70__Fun(_callback).Delegate));
		}
		
		public virtual void StartLockHeroTutorial(Action _callback = null)
		{
			// An argument-free command.
			executor("startLockHeroTutorial", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_StartLockHeroTutorial_70__Fun(_callback).Delegate));
		}
		
		public virtual void ApplyDeepLinkCampaign(string campaignId, Action<bool> _callback = null)
		{
			// The campaign id is sent, and a bool result is passed to the typed callback via the
			// helper.
			executor("applyDeepLinkCampaign", new haxe.root.Array(new object[]{campaignId}), new Action<object>(new CommandAPI_ApplyDeepLinkCampaign_88__Fun(_callback).Delegate));
		}
		
		public virtual void AddAbilitiesCardsForTutorial(string slotType, Action<string> _callback = null)
		{
			// The slot type string is sent, and a string result comes back via the helper.
			executor("addAbilitiesCardsForTutorial", new haxe.root.Array(new object[]{slotType}), new Action<object>(new CommandAPI_AddAbilitiesCardsForTutorial_88__Fun(_callback).Delegate));
		}
		
		public virtual void SetHeroAbilitiesInSlots(int heroId, string[] abilities, int[] levels, Action _callback = null)
		{
			// The abilities and levels arrays are copied separately. Their lengths are not
			// compared, so {"x","y"} with {1} sends a two-element and a one-element nested Array
			// as given.
			object[] abilityValues = new object[abilities.Length];
			for (int i = 0; i < abilities.Length; i++)
			{
				abilityValues[i] = abilities[i];
			}
			// This copy boxes each int level so it fits into object[].
			object[] levelValues = new object[levels.Length];
			for (int i = 0; i < levels.Length; i++)
			{
				levelValues[i] = levels[i];
			}
			// Three positions are sent: the hero id followed by two nested Arrays, abilities
			// before levels.
			executor("setHeroAbilitiesInSlots", new haxe.root.Array(new object[]{heroId, new haxe.root.Array(abilityValues), new haxe.root.Array(levelValues)}), new Action<object>(new CommandAPI_SetHeroAbilitiesInSlots_70__Fun(_callback).Delegate));
		}
		
		public virtual void LevelUpAbilityFromHeroSlot(int heroId, int slotIndx, string itemsId, int level, Action _callback = null)
		{
			// Four positions are sent: heroId, slot index, the items id string and level.
			executor("levelUpAbilityFromHeroSlot", new haxe.root.Array(new object[]{heroId, slotIndx, itemsId, level}), new Action<object>(new CommandAPI_LevelUpAbilityFromHeroSlot_70__Fun(_callback).Delegate));
		}
		
		public virtual void SacrificeCardsToLevelUpAbilities(string itemsId, int level, Action _callback = null)
		{
			// Two positions are sent: the items id string and the level.
			executor("sacrificeCardsToLevelUpAbilities", new haxe.root.Array(new object[]{itemsId, level}), new Action<object>(new CommandAPI_SacrificeCardsToLevelUpAbilities_70__Fun(_callback).Delegate));
		}
		
		
		public virtual void ClearLastVideoOfferData(Action _callback = null)
		{
			// An argument-free command.
			executor("clearLastVideoOfferData", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_ClearLastVideoOfferData_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		
		
		
		public virtual void SellExpertiseCard(int count, Action _callback = null)
		{
			// The count is the only argument; no card identifier is sent.
			executor("sellExpertiseCard", new haxe.root.Array(new object[]{count}), new Action<object>(new CommandAPI_SellExpertiseCard_70__Fun(_callback).Delegate));
		}
		
		public virtual void SellHeroAbilityCard(string id, int level, int count, Action _callback = null)
		{
			// Three positions are sent: the card id, its level and the count.
			executor("sellHeroAbilityCard", new haxe.root.Array(new object[]{id, level, count}), new Action<object>(new CommandAPI_SellHeroAbilityCard_70__Fun(_callback).Delegate));
		}
		
		
		
		public virtual void RecieveGift(string defId, Action<lanvetor.evtedor.gameData.OpenChestResult[]> _callback = null)
		{
			// The definition id is sent, and the callback expects an OpenChestResult array, like
			// ClaimDailyReward.
			executor("recieveGift", new haxe.root.Array(new object[]{defId}), new Action<object>(new CommandAPI_RecieveGift_88__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		public virtual void SetInformersEventFirstShown(Action _callback = null)
		{
			// An argument-free command.
			executor("setInformersEventFirstShown", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_SetInformersEventFirstShown_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		public virtual void SetInformersBaseFirstShown(Action _callback = null)
		{
			// An argument-free command with the same shape as the event variant above.
			executor("setInformersBaseFirstShown", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_SetInformersBaseFirstShown_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		public virtual void WipeProgressOnInformersBase(Action _callback = null)
		{
			// No arguments are sent; the command name alone tells the receiver what to wipe.
			executor("wipeProgressOnInformersBase", new haxe.root.Array(new object[]{}), new Action<object>(new CommandAPI_WipeProgressOnInformersBase_70__Fun(_callback).Delegate));
		}
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
	}
}
