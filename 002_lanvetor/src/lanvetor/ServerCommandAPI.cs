/*
 * Wraps game-server commands as typed C# methods. Each method packs its arguments into a Haxe
 * runtime array and passes them to one executor delegate supplied at construction, together with a
 * lower-camel-case command name and an optional completion callback. The executor alone decides
 * what happens with the call and what value of type T comes back, and every method returns that
 * value unchanged. A C# callback is wrapped in a per-command function object whose Delegate is
 * handed over as an Action<object>; when no callback is given, null is passed instead. Dictionary
 * and string-array inputs are first rebuilt as a Haxe dynamic object or array.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;
using haxe.ds;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
namespace lanvetor{
	/// <summary>
	/// Generic over T so the same command list can feed any executor, such as one that queues,
	/// sends or simulates calls. T is whatever that executor returns; no method inspects or changes
	/// it.
	/// </summary>
	public class ServerCommandAPI<T>
	{
		/// <summary>
		/// The single route every command takes. It receives the command name, the positional
		/// argument array and either a wrapped callback or null. Nothing here checks that it is
		/// non-null, so a null executor fails only at the first command call.
		/// </summary>
		protected System.Func<string,haxe.root.Array,System.Action<object>,T> executor;
		
		/// <summary>
		/// Stores the executor as given. The executor is not called here, so building the API has
		/// no side effects.
		/// </summary>
		public ServerCommandAPI(System.Func<string,haxe.root.Array,System.Action<object>,T> executor){
			unchecked
			{
				{
					this.executor = executor;
				}
			}
		}
		
		
		/// <summary>
		/// Sends "changeClan" with desc, open, minLevel, minRating and logo at indexes 0 to 4. The
		/// executor sees only this positional order, not the parameter names, so reordering the
		/// array changes what each index means to it. Ints and bools are boxed into the object
		/// array.
		/// </summary>
		public virtual T ChangeClan(string desc, bool open, int minLevel, int minRating, int logo, System.Action _callback = null){
			unchecked
			{
				// The conditional is the pattern every method repeats: a non-null callback is
				// wrapped so it can be called through Action<object>, and a null callback passes
				// null. No wrapper object is created in the null case.
				return this.executor.Invoke("changeClan", new haxe.root.Array(new object[]{desc, open, minLevel, minRating, logo}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ChangeClan_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		
		/// <summary>
		/// Two strings at indexes 0 and 1, clanId then message. A null message is placed in the
		/// array as null and is not rejected here.
		/// </summary>
		public virtual T JoinClan(string clanId, string message, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("joinClan", new haxe.root.Array(new object[]{clanId, message}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_JoinClan_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// No-argument command: an empty Haxe array is still built and passed, so the executor
		/// always receives an array and never null.
		/// </summary>
		public virtual T WithdrawClanRequest(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("withdrawClanRequest", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_WithdrawClanRequest_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// The request id is forwarded as a single element; accepting and rejecting differ only in
		/// the command name.
		/// </summary>
		public virtual T AcceptClanRequest(string requestId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("acceptClanRequest", new haxe.root.Array(new object[]{requestId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_AcceptClanRequest_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Mirror of AcceptClanRequest with the command "rejectClanRequest".
		/// </summary>
		public virtual T RejectClanRequest(string requestId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("rejectClanRequest", new haxe.root.Array(new object[]{requestId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_RejectClanRequest_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Member id and role are both strings, so no type check on the role happens on this side.
		/// </summary>
		public virtual T ChangeClanMemberRole(string memberId, string role, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("changeClanMemberRole", new haxe.root.Array(new object[]{memberId, role}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ChangeClanMemberRole_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// One-element array holding the id of the member who becomes leader.
		/// </summary>
		public virtual T ChangeClanLeader(string newLeaderId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("changeClanLeader", new haxe.root.Array(new object[]{newLeaderId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ChangeClanLeader_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Sends one member id. LeaveClan below carries no id, so the executor must identify the
		/// acting player some other way.
		/// </summary>
		public virtual T RemoveClanMember(string memberId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("removeClanMember", new haxe.root.Array(new object[]{memberId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_RemoveClanMember_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Empty-array command, like RemoveClan and WithdrawClanRequest.
		/// </summary>
		public virtual T LeaveClan(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("leaveClan", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_LeaveClan_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Takes no clan id; whichever clan is removed is not named in the arguments sent from
		/// here.
		/// </summary>
		public virtual T RemoveClan(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("removeClan", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_RemoveClan_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Sends the receipt data and the platform name as two strings, in that order.
		/// </summary>
		public virtual T CheckPaymentReceipt(string data, string platform, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("checkPaymentReceipt", new haxe.root.Array(new object[]{data, platform}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_CheckPaymentReceipt_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Arguments are id, currency and amount; amount is an int, so fractional amounts cannot be
		/// expressed through this method.
		/// </summary>
		public virtual T CheckPaymentStatus(string id, string currency, int amount, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("checkPaymentStatus", new haxe.root.Array(new object[]{id, currency, amount}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_CheckPaymentStatus_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Turns the dictionary into a Haxe dynamic object, because the executor's array holds Haxe
		/// values rather than .NET collections.
		/// </summary>
		public virtual T DonateResources(Dictionary<string,int> resources, bool spendReal, System.Action _callback = null){
			unchecked
			{
				// Starts from an empty DynamicObject, with all four backing arrays empty, so
				// fields are added only by the loop below. An empty dictionary therefore sends an
				// object with no fields.
				object resourcesObject = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				// A null dictionary makes foreach throw NullReferenceException before the executor
				// is called. Keys are unique in a Dictionary, so each setField creates one field.
				// For example, {"a": 3, "b": 7} becomes an object with a=3 and b=7.
				foreach (KeyValuePair<string,int> entry in resources){
					haxe.root.Reflect.setField(resourcesObject, entry.Key, entry.Value);
				}
				
				// The built object goes at index 0 and spendReal at index 1.
				return this.executor.Invoke("donateResources", new haxe.root.Array(new object[]{resourcesObject, spendReal}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_DonateResources_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Sends the clan id whose logs are to be cleaned; whether anything is cleaned is left to
		/// the executor.
		/// </summary>
		public virtual T TryToCleanLogs(string clanId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("tryToCleanLogs", new haxe.root.Array(new object[]{clanId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_TryToCleanLogs_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Empty-argument command.
		/// </summary>
		public virtual T CollectFactoryResources(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("collectFactoryResources", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_CollectFactoryResources_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Same arguments as SpeedUpFactory (item id, then count); only the command name differs,
		/// so both share one argument layout.
		/// </summary>
		public virtual T SpeedUpFactoryWithoutOverhead(int itemId, int speedUpCount, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("speedUpFactoryWithoutOverhead", new haxe.root.Array(new object[]{itemId, speedUpCount}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SpeedUpFactoryWithoutOverhead_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Item id at index 0, number of speed-ups at index 1.
		/// </summary>
		public virtual T SpeedUpFactory(int itemId, int speedUpCount, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("speedUpFactory", new haxe.root.Array(new object[]{itemId, speedUpCount}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SpeedUpFactory_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Empty-argument command.
		/// </summary>
		public virtual T CreateCarrier(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("createCarrier", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_CreateCarrier_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Definition id plus grid coordinates x and y, at indexes 0 to 2.
		/// </summary>
		public virtual T BuyCarrierMapItem(string defId, int x, int y, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("buyCarrierMapItem", new haxe.root.Array(new object[]{defId, x, y}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_BuyCarrierMapItem_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Places by slot id instead of coordinates; both ids are strings.
		/// </summary>
		public virtual T BuyCarrierMapItemInSlot(string defId, string slotId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("buyCarrierMapItemInSlot", new haxe.root.Array(new object[]{defId, slotId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_BuyCarrierMapItemInSlot_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Finish, abort and upgrade below all key on the numeric item id rather than on the string
		/// definition id used when buying.
		/// </summary>
		public virtual T FinishCarrierMapItemBuilding(int itemId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("finishCarrierMapItemBuilding", new haxe.root.Array(new object[]{itemId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_FinishCarrierMapItemBuilding_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Single item id, same layout as FinishCarrierMapItemBuilding.
		/// </summary>
		public virtual T AbortCarrierMapItemBuilding(int itemId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("abortCarrierMapItemBuilding", new haxe.root.Array(new object[]{itemId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_AbortCarrierMapItemBuilding_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// The instantly flag travels as element 1 next to the item id.
		/// </summary>
		public virtual T UpgradeCarrierMapItem(int itemId, bool instantly, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("upgradeCarrierMapItem", new haxe.root.Array(new object[]{itemId, instantly}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UpgradeCarrierMapItem_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Single item id.
		/// </summary>
		public virtual T FinishCarrierMapItemUpgrade(int itemId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("finishCarrierMapItemUpgrade", new haxe.root.Array(new object[]{itemId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_FinishCarrierMapItemUpgrade_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// speedupValue is a double, so fractional amounts pass through unchanged; the
		/// free-speed-up flag is element 2.
		/// </summary>
		public virtual T SpeedupClanMapItemState(int mapItemId, double speedupValue, bool useFreeSpeedUp, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("speedupClanMapItemState", new haxe.root.Array(new object[]{mapItemId, speedupValue, useFreeSpeedUp}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SpeedupClanMapItemState_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Item id then target x and y.
		/// </summary>
		public virtual T MoveCarrierMapItem(int itemId, int x, int y, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("moveCarrierMapItem", new haxe.root.Array(new object[]{itemId, x, y}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_MoveCarrierMapItem_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Six values: the first item's id and coordinates, then the second item's. Swapping the
		/// two triples changes which item the executor takes as first.
		/// </summary>
		public virtual T SwapCarrierMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("swapCarrierMapItems", new haxe.root.Array(new object[]{itemId1, x1, y1, itemId2, x2, y2}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SwapCarrierMapItems_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Hero id and target coordinates, in the same layout as MoveCarrierMapItem.
		/// </summary>
		public virtual T PlaceCarrierHero(int heroId, int x, int y, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("placeCarrierHero", new haxe.root.Array(new object[]{heroId, x, y}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_PlaceCarrierHero_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Hero id, exp and level are all ints, at indexes 0 to 2.
		/// </summary>
		public virtual T BoostClanHero(int heroId, int exp, int level, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("boostClanHero", new haxe.root.Array(new object[]{heroId, exp, level}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_BoostClanHero_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Same shape as BoostClanHero, but the third element is the fuse value rather than a
		/// level.
		/// </summary>
		public virtual T FuseClanHero(int heroId, int exp, int fuse, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("fuseClanHero", new haxe.root.Array(new object[]{heroId, exp, fuse}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_FuseClanHero_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// This and the next two commands send only the hero id, so any data used in the update is
		/// not supplied from here.
		/// </summary>
		public virtual T UpdateClanHeroSkillSlots(int heroId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("updateClanHeroSkillSlots", new haxe.root.Array(new object[]{heroId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UpdateClanHeroSkillSlots_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Single hero id.
		/// </summary>
		public virtual T UpdateClanHeroRareSkill(int heroId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("updateClanHeroRareSkill", new haxe.root.Array(new object[]{heroId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UpdateClanHeroRareSkill_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Single hero id.
		/// </summary>
		public virtual T UpdateClanHeroExpertiseData(int heroId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("updateClanHeroExpertiseData", new haxe.root.Array(new object[]{heroId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UpdateClanHeroExpertiseData_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// The time is a double, passed unchanged; this class does not read any clock.
		/// </summary>
		public virtual T StartTournament(double time, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("startTournament", new haxe.root.Array(new object[]{time}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_StartTournament_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Hero id and the lock state, at indexes 0 and 1.
		/// </summary>
		public virtual T SetHeroLocked(int heroId, bool locked, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("setHeroLocked", new haxe.root.Array(new object[]{heroId, locked}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SetHeroLocked_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Named for a hero but takes an item id, which is sent as the only element.
		/// </summary>
		public virtual T RemoveCarrierHero(int itemId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("removeCarrierHero", new haxe.root.Array(new object[]{itemId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_RemoveCarrierHero_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Tree id then pack id, both strings.
		/// </summary>
		public virtual T ResearchPerkPackNextGrade(string treeId, string packId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("researchPerkPackNextGrade", new haxe.root.Array(new object[]{treeId, packId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ResearchPerkPackNextGrade_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Empty-argument command.
		/// </summary>
		public virtual T FinalizeResearchPerkGrade(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("finalizeResearchPerkGrade", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_FinalizeResearchPerkGrade_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Workshop id, blueprint id and the spendReal flag at indexes 0 to 2.
		/// </summary>
		public virtual T StartCraft(int workshopId, string blueprintId, bool spendReal, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("startCraft", new haxe.root.Array(new object[]{workshopId, blueprintId, spendReal}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_StartCraft_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Tick, collect and abort all identify the craft by workshop id alone.
		/// </summary>
		public virtual T TickCraft(int workshopId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("tickCraft", new haxe.root.Array(new object[]{workshopId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_TickCraft_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// speedUp travels as element 1.
		/// </summary>
		public virtual T CollectCraft(int workshopId, bool speedUp, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("collectCraft", new haxe.root.Array(new object[]{workshopId, speedUp}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_CollectCraft_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Single workshop id.
		/// </summary>
		public virtual T AbortCraft(int workshopId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("abortCraft", new haxe.root.Array(new object[]{workshopId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_AbortCraft_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Same value-and-flag pair as SpeedupClanMapItemState, but with no item id.
		/// </summary>
		public virtual T SpeedupPerkResearch(double speedupValue, bool useFreeSpeedUp, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("speedupPerkResearch", new haxe.root.Array(new object[]{speedupValue, useFreeSpeedUp}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SpeedupPerkResearch_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Resource type string as the only element.
		/// </summary>
		public virtual T UseClanWarReward(string resType, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("useClanWarReward", new haxe.root.Array(new object[]{resType}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UseClanWarReward_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Start, stop and tick for matchmaking are all empty-argument commands.
		/// </summary>
		public virtual T StartClanMatchmaking(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("startClanMatchmaking", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_StartClanMatchmaking_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Empty-argument command.
		/// </summary>
		public virtual T StopClanMatchmaking(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("stopClanMatchmaking", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_StopClanMatchmaking_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Empty-argument command.
		/// </summary>
		public virtual T TickMatchmaking(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("tickMatchmaking", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_TickMatchmaking_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Takes no target; AttackEnemyClanMember below names one.
		/// </summary>
		public virtual T AttackEnemyCarrier(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("attackEnemyCarrier", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_AttackEnemyCarrier_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Attacked user id as the only element.
		/// </summary>
		public virtual T AttackEnemyClanMember(string attackedUserId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("attackEnemyClanMember", new haxe.root.Array(new object[]{attackedUserId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_AttackEnemyClanMember_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Single player id.
		/// </summary>
		public virtual T BuyClanWarAttackMaterial(string playerId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("buyClanWarAttackMaterial", new haxe.root.Array(new object[]{playerId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_BuyClanWarAttackMaterial_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Single player id.
		/// </summary>
		public virtual T FinishIncompleteClanWarBattle(string playerId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("finishIncompleteClanWarBattle", new haxe.root.Array(new object[]{playerId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_FinishIncompleteClanWarBattle_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Player id plus the isDeletingFromClan flag as element 1.
		/// </summary>
		public virtual T FinishIncompleteClanHhBattle(string playerId, bool isDeletingFromClan, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("finishIncompleteClanHhBattle", new haxe.root.Array(new object[]{playerId, isDeletingFromClan}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_FinishIncompleteClanHhBattle_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Consumable id and the count as an int.
		/// </summary>
		public virtual T SellBoostConsumables(string boostConsumableId, int value, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("sellBoostConsumables", new haxe.root.Array(new object[]{boostConsumableId, value}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SellBoostConsumables_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Time comes first and event id second, the reverse of the order of value and id in most
		/// other methods.
		/// </summary>
		public virtual T FinishNpcChain(double time, string eventId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("finishNpcChain", new haxe.root.Array(new object[]{time, eventId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_FinishNpcChain_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Event id as the only element.
		/// </summary>
		public virtual T StartNpcChainTournament(string eventId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("startNpcChainTournament", new haxe.root.Array(new object[]{eventId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_StartNpcChainTournament_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Empty-argument command.
		/// </summary>
		public virtual T TickClanWar(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("tickClanWar", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_TickClanWar_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Empty-argument command.
		/// </summary>
		public virtual T ApplyLastWarResult(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("applyLastWarResult", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ApplyLastWarResult_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Map id then clan id.
		/// </summary>
		public virtual T LockMap(string mapId, string clanId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("lockMap", new haxe.root.Array(new object[]{mapId, clanId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_LockMap_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Takes no member id, like UpdatePlayerClanRating.
		/// </summary>
		public virtual T UpdateClanMemberLevel(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("updateClanMemberLevel", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UpdateClanMemberLevel_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Empty-argument command.
		/// </summary>
		public virtual T UpdatePlayerClanRating(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("updatePlayerClanRating", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UpdatePlayerClanRating_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Only the spendReal flag is sent.
		/// </summary>
		public virtual T AdminCreateDock(bool spendReal, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("adminCreateDock", new haxe.root.Array(new object[]{spendReal}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_AdminCreateDock_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Unlike most methods, the callback is typed to receive ClanData and has no default, so
		/// callers must pass it, null included. The seven arguments keep the parameter order.
		/// </summary>
		public virtual T CreateClan(string name, string desc, bool open, int minLevel, int minRating, int logo, bool spendReal, System.Action<lanvetor.evtedor.clanData.ClanData> _callback){
			unchecked
			{
				// The wrapper class adapts the ClanData callback to Action<object>, in the same
				// way as the parameterless wrappers.
				return this.executor.Invoke("createClan", new haxe.root.Array(new object[]{name, desc, open, minLevel, minRating, logo, spendReal}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_CreateClan_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Same seven-element layout as CreateClan, but with an optional parameterless callback.
		/// </summary>
		public virtual T AdminCreateClan(string name, string desc, bool open, int minLevel, int minRating, int logo, bool spendReal, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("adminCreateClan", new haxe.root.Array(new object[]{name, desc, open, minLevel, minRating, logo, spendReal}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_AdminCreateClan_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Member id, the flag and a caller-supplied time at indexes 0 to 2.
		/// </summary>
		public virtual T ChangeMemberSkipClanWarsValue(string memberId, bool value, double currentTime, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("changeMemberSkipClanWarsValue", new haxe.root.Array(new object[]{memberId, value, currentTime}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ChangeMemberSkipClanWarsValue_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Copies the string array into a Haxe array so the executor receives a Haxe value at index
		/// 1.
		/// </summary>
		public virtual T AdminAddClanMembers(string clanId, string[] members, System.Action _callback = null){
			unchecked
			{
				// Pre-sizes the Haxe array with members.Length null slots that the loop
				// overwrites. A null members array throws here, before any command is sent.
				haxe.root.Array membersArray = new haxe.root.Array(new object[members.Length]);
				// Index-by-index copy keeps member order. For example, {"u1","u2"} gives a Haxe
				// array of length 2 with u1 at 0 and u2 at 1, and an empty input sends an empty
				// array.
				for (int i = 0; i < members.Length; i++){
					membersArray.__set(i, members[i]);
				}
				
				// The nested array is a single element at index 1, not spread into the outer
				// arguments.
				return this.executor.Invoke("adminAddClanMembers", new haxe.root.Array(new object[]{clanId, membersArray}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_AdminAddClanMembers_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Source clan id first, target clan id second; swapping them reverses the copy direction
		/// the executor sees.
		/// </summary>
		public virtual T AdminCopyCarrier(string srcClanId, string tgtClanId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("adminCopyCarrier", new haxe.root.Array(new object[]{srcClanId, tgtClanId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_AdminCopyCarrier_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Single player id.
		/// </summary>
		public virtual T AdminCopyPlayerMap(string playerId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("adminCopyPlayerMap", new haxe.root.Array(new object[]{playerId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_AdminCopyPlayerMap_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Cell id and target level.
		/// </summary>
		public virtual T SetPlayerCellResourceReward(string cellId, int targetLevel, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("setPlayerCellResourceReward", new haxe.root.Array(new object[]{cellId, targetLevel}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SetPlayerCellResourceReward_72__Fun(_callback).Delegate) ):null));
			}
		}
		
		/// <summary>
		/// Same shape as SetPlayerCellResourceReward, with a report id.
		/// </summary>
		public virtual T SetReportResourceReward(string reportId, int targetLevel, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("setReportResourceReward", new haxe.root.Array(new object[]{reportId, targetLevel}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SetReportResourceReward_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Builds the items object exactly as DonateResources does. The callback receives a string
		/// and has no default value.
		/// </summary>
		public virtual T TransformAbilitiesCardsIntoNewOne(Dictionary<string,int> itemsToTransform, int level, System.Action<string> _callback){
			unchecked
			{
				// An empty starting object means an empty dictionary sends no fields; a null
				// dictionary throws in the loop below.
				object itemsObject = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				foreach (KeyValuePair<string,int> entry in itemsToTransform){
					haxe.root.Reflect.setField(itemsObject, entry.Key, entry.Value);
				}
				
				// Items object at index 0 and level at index 1.
				return this.executor.Invoke("transformAbilitiesCardsIntoNewOne", new haxe.root.Array(new object[]{itemsObject, level}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_TransformAbilitiesCardsIntoNewOne_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Hero id and slot index at indexes 0 and 1.
		/// </summary>
		public virtual T ChangeHeroAbilitySlotType(int heroId, int slotIdx, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("changeHeroAbilitySlotType", new haxe.root.Array(new object[]{heroId, slotIdx}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ChangeHeroAbilitySlotType_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Empty-argument command.
		/// </summary>
		public virtual T UpdateClanChest(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("updateClanChest", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UpdateClanChest_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Member id and the skip flag.
		/// </summary>
		public virtual T ChangeClanHeadhuntingSkipState(string memberId, bool skipHeadhunting, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("changeClanHeadhuntingSkipState", new haxe.root.Array(new object[]{memberId, skipHeadhunting}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ChangeClanHeadhuntingSkipState_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Empty-argument command.
		/// </summary>
		public virtual T UpdateClanHeadhunting(System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("updateClanHeadhunting", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UpdateClanHeadhunting_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Base index as the only element; the speed-up command below uses the same layout.
		/// </summary>
		public virtual T ResetClanHeadhuntingBase(int baseIndex, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("resetClanHeadhuntingBase", new haxe.root.Array(new object[]{baseIndex}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ResetClanHeadhuntingBase_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Single base index.
		/// </summary>
		public virtual T SpeedupClanHeadhuntingBaseReset(int baseIndex, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("speedupClanHeadhuntingBaseReset", new haxe.root.Array(new object[]{baseIndex}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SpeedupClanHeadhuntingBaseReset_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Base index then user id.
		/// </summary>
		public virtual T StartHeadhuntingBattle(int baseIndex, string userId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("startHeadhuntingBattle", new haxe.root.Array(new object[]{baseIndex, userId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_StartHeadhuntingBattle_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Typed callback receiving an int array, and required; the executor's result reaches it
		/// through the wrapper's Delegate.
		/// </summary>
		public virtual T CollectHeadhuntingChest(int chestId, System.Action<int[]> _callback){
			unchecked
			{
				return this.executor.Invoke("collectHeadhuntingChest", new haxe.root.Array(new object[]{chestId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_CollectHeadhuntingChest_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Coordinates x and y only.
		/// </summary>
		public virtual T CollectPersonalHeadhuntingFinalReward(int x, int y, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("collectPersonalHeadhuntingFinalReward", new haxe.root.Array(new object[]{x, y}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_CollectPersonalHeadhuntingFinalReward_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Time then points, with time as a double.
		/// </summary>
		public virtual T TryAddClanChestPoints(double time, int points, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("tryAddClanChestPoints", new haxe.root.Array(new object[]{time, points}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_TryAddClanChestPoints_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// No arguments, but a required callback typed to an int array.
		/// </summary>
		public virtual T CollectClanChest(System.Action<int[]> _callback){
			unchecked
			{
				return this.executor.Invoke("collectClanChest", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_CollectClanChest_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Definition id as the only element; the callback receives an OpenChestResult array.
		/// </summary>
		public virtual T OpenChest(string defId, System.Action<OpenChestResult[]> _callback){
			unchecked
			{
				return this.executor.Invoke("openChest", new haxe.root.Array(new object[]{defId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_OpenChest_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Four elements: the two flags, the lottery id and the time. The callback receives
		/// ChestRewardCategory values.
		/// </summary>
		public virtual T ResetLotteryWheel(bool needToSpendTokens, bool forReal, string lotteryId, double time, System.Action<ChestRewardCategory[]> _callback){
			unchecked
			{
				return this.executor.Invoke("resetLotteryWheel", new haxe.root.Array(new object[]{needToSpendTokens, forReal, lotteryId, time}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ResetLotteryWheel_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Like ResetLotteryWheel but without needToSpendTokens, so forReal moves to index 0.
		/// </summary>
		public virtual T GetLotteryWin(bool forReal, string lotteryId, double time, System.Action<WheelLotteryChestResult> _callback){
			unchecked
			{
				return this.executor.Invoke("getLotteryWin", new haxe.root.Array(new object[]{forReal, lotteryId, time}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_GetLotteryWin_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Single hero id.
		/// </summary>
		public virtual T ChangeRandomSlotSkill(int heroId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("changeRandomSlotSkill", new haxe.root.Array(new object[]{heroId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_ChangeRandomSlotSkill_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// No arguments; the callback is typed to bool and must be supplied, null included.
		/// </summary>
		public virtual T UpdateSrPaymentWalls(System.Action<bool> _callback){
			unchecked
			{
				return this.executor.Invoke("updateSrPaymentWalls", new haxe.root.Array(new object[]{}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UpdateSrPaymentWalls_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Wall id string and slot id int.
		/// </summary>
		public virtual T SetSrPaymentData(string wallId, int slotId, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("setSrPaymentData", new haxe.root.Array(new object[]{wallId, slotId}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_SetSrPaymentData_72__Fun(_callback).Delegate) ):null));
			}
		}

		/// <summary>
		/// Platform string as the only element.
		/// </summary>
		public virtual T UpdateOffers(string platform, System.Action _callback = null){
			unchecked
			{
				return this.executor.Invoke("updateOffers", new haxe.root.Array(new object[]{platform}), ( (_callback != null)?((System.Action<object>) (new ServerCommandAPI_UpdateOffers_72__Fun(_callback).Delegate) ):null));
			}
		}
	
	}    
    
	#pragma warning disable 109

	/// <summary>
	/// Function object that lets a parameterless C# callback be called by the Haxe runtime with one
	/// argument. It is created only when ChangeClan has a non-null callback.
	/// </summary>
	public class ServerCommandAPI_ChangeClan_72__Fun : haxe.lang.Function {
		
		/// <summary>
		/// The callback to run; it is public and set once in the constructor.
		/// </summary>
		public  System.Action _callback;
		/// <summary>
		/// The base call passes 1 and 0 to haxe.lang.Function; the 1 matches the single argument
		/// accepted by __hx_invoke1_o below.
		/// </summary>
		public ServerCommandAPI_ChangeClan_72__Fun(System.Action _callback = null) : base(1, 0){
			unchecked {
				this._callback = _callback;
			}
		}
		
		
		/// <summary>
		/// Haxe entry point for a one-argument call. The argument comes split into a double slot
		/// and an object slot.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1){
			unchecked
			{
				// If the object slot holds the runtime's undefined marker, the argument was passed
				// through the double slot, so the boxed double is used; otherwise the object slot
				// is the value.
				object result = ( ((object) (__fn_dyn1) )  == ((object) (haxe.lang.Runtime.undefined) ) ) ? ((object) (__fn_float1) ) : __fn_dyn1;
				
				// The computed result is passed on, but Delegate ignores it.
				this.Delegate(result);
				// Returns null because the C# callback produces no value.
				return null;
			}
		}
		
		
		/// <summary>
		/// Also the method ChangeClan hands to the executor as an Action&lt;object&gt;, so both the
		/// Haxe path and a direct delegate call end here.
		/// </summary>
		public  void Delegate(object result){
			unchecked
			{
				
				{
					// Invokes the stored callback with no arguments; whatever result was delivered
					// is discarded.
					this._callback();
				}
			}
		}
	}
}
