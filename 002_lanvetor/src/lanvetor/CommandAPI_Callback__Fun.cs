/*
 * Adapts the results of game commands, which arrive as one-argument Haxe function calls, to typed
 * .NET callbacks. The Haxe runtime calls __hx_invoke1_o on an adapter, which recovers the single
 * argument and hands it to Delegate. The plain base then fires an Action with no argument. The
 * generic base instead runs the converter chosen by the concrete subclass and passes the typed
 * value on. Each concrete class only binds one command's callback type and converter to one of the
 * two bases, so adding a command means adding one such line with a matching converter.
 */
namespace lanvetor {
	/// <summary>
	/// Base of the command callback adapters that report only completion: the command result is
	/// unwrapped like in every adapter and then dropped. A null callback makes the call a no-op.
	/// </summary>
	public class CommandAPI_Callback__Fun : global::haxe.lang.Function {
		/// <summary>
		/// The 1 handed to the Haxe Function base matches the single argument that __hx_invoke1_o
		/// receives. A null callback is accepted here and only checked when the command completes.
		/// </summary>
		public CommandAPI_Callback__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		/// <summary>
		/// The Haxe runtime uses this entry point for one-argument calls. The argument arrives in
		/// __fn_dyn1, or, for a number passed unboxed, in __fn_float1 with __fn_dyn1 set to
		/// Runtime.undefined.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Reboxes the numeric form so Delegate always sees one object; a result of 3 sent
			// unboxed becomes a boxed double 3.0, not an int.
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			// The adapter has nothing to hand back to the Haxe caller, so this call always yields
			// null.
			return null;
		}
		
		
		/// <summary>
		/// The result is taken only so both bases share the same shape; its value, null or not,
		/// never reaches the callback.
		/// </summary>
		public void Delegate(object a) {
			// The field is read at call time, so a callback assigned to it after construction is
			// still used, and setting it to null silences the adapter.
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		/// <summary>
		/// Public and mutable; Delegate reads whatever it holds at the moment the command
		/// completes.
		/// </summary>
		public global::System.Action _callback;
		
	}
	
	
	/// <summary>
	/// Base of the command callback adapters that pass the result on: a null result reaches the
	/// callback as default(T), any other goes through convert.
	/// </summary>
	public class CommandAPI_Callback__Fun<T> : global::haxe.lang.Function {
		/// <summary>
		/// convert is stored as given and is only called for non-null results, so the converters
		/// passed by the subclasses below never see a null top-level result.
		/// </summary>
		public CommandAPI_Callback__Fun(global::System.Action<T> _callback, global::System.Func<object, T> convert) : base(1, 0) {
			this._callback = _callback;
			this._convert = convert;
		}
		
		
		/// <summary>
		/// Matches the plain base's entry point, so both kinds of adapter accept numeric results
		/// sent unboxed.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A numeric result reaches the converter as a boxed double, so unboxing it with a
			// plain (int) cast would throw InvalidCastException. The int converters below use
			// Runtime.toInt instead.
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		/// <summary>
		/// Converts and forwards in one step; an exception from the converter, such as an
		/// InvalidCastException from toArray, propagates out through __hx_invoke1_o to the Haxe
		/// caller.
		/// </summary>
		public void Delegate(object result) {
			if (( this._callback != null )) {
				// Null bypasses convert, so an int callback gets 0, a bool callback false, and
				// array or class callbacks null. For example, a null result of
				// UpdateSrPaymentWalls looks the same as a false one. The callback runs
				// synchronously, right after conversion.
				this._callback(( (result != null) ? this._convert(result) : default(T) ));
			}
		}
		
		
		/// <summary>
		/// Each element of the Haxe array is converted one to one, keeping order and length.
		/// </summary>
		protected static E[] toArray<E>(object result, global::System.Func<object, E> element) {
			// The cast throws InvalidCastException if the result is not a Haxe Array<object>. A
			// null array never gets here, because Delegate filters null before calling convert.
			global::haxe.root.Array<object> r = ((global::haxe.root.Array<object>) (result) );
			// Sized from length, so an empty Haxe array gives an empty E[] rather than null.
			E[] o = new E[r.length];
			// Null elements are passed to element unchanged, unlike a null top-level result. For
			// example, a Haxe array [1.0, 2.0] converted with Runtime.toInt becomes int[] {1, 2}.
			for (int i = 0; i < r.length; i++) o[i] = element(r[i]);
			return o;
		}
		
		
		/// <summary>
		/// Public and mutable like in the plain base; each completion reads it again.
		/// </summary>
		public global::System.Action<T> _callback;
		
		/// <summary>
		/// Set once in the constructor and read only in Delegate; only subclass constructors choose
		/// the conversion.
		/// </summary>
		protected global::System.Func<object, T> _convert;
		
	}
	
	
	/// <summary>
	/// Each completion-only adapter adds nothing but its own name and a constructor that forwards
	/// the callback unchanged; the base discards any result the command produces.
	/// </summary>
	public class CommandAPI_DeactivateBuff_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_DeactivateBuff_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_MarkReportsAsViewed_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_MarkReportsAsViewed_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_RemoveBattleReports_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_RemoveBattleReports_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_SpawnEnemy_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_SpawnEnemy_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_TickTemporaryBuffCellCooldown_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_TickTemporaryBuffCellCooldown_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_UpdateMissions_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_UpdateMissions_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_StartMissionStageQuest_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_StartMissionStageQuest_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_SkipMissionStageQuest_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_SkipMissionStageQuest_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_MarkMissionAsSeen_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_MarkMissionAsSeen_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_FinishMissionByTime_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_FinishMissionByTime_70__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// The raw result object goes straight to the CollectQuestRewardResult constructor.
	/// CollectMissionQuestReward on the next line reports the same result type the same way.
	/// </summary>
	public class CommandAPI_RemoveFinishedMission_88__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.gameData.CollectQuestRewardResult> { public CommandAPI_RemoveFinishedMission_88__Fun(global::System.Action<global::lanvetor.evtedor.gameData.CollectQuestRewardResult> _callback) : base(_callback, result => new lanvetor.evtedor.gameData.CollectQuestRewardResult(result)) {} }
	public class CommandAPI_CollectMissionQuestReward_88__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.gameData.CollectQuestRewardResult> { public CommandAPI_CollectMissionQuestReward_88__Fun(global::System.Action<global::lanvetor.evtedor.gameData.CollectQuestRewardResult> _callback) : base(_callback, result => new lanvetor.evtedor.gameData.CollectQuestRewardResult(result)) {} }
	public class CommandAPI_CollectHeroTombs_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_CollectHeroTombs_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_CollectAchievementReward_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_CollectAchievementReward_70__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// toArray wraps every element in its own OpenChestResult, so the callback gets one entry per
	/// element, in the original order.
	/// </summary>
	public class CommandAPI_ClaimDailyReward_88__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.gameData.OpenChestResult[]> { public CommandAPI_ClaimDailyReward_88__Fun(global::System.Action<global::lanvetor.evtedor.gameData.OpenChestResult[]> _callback) : base(_callback, result => toArray(result, e => new lanvetor.evtedor.gameData.OpenChestResult(e))) {} }
	public class CommandAPI_DeleteInboxMessage_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_DeleteInboxMessage_70__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// Follows the same pattern as ClaimDailyReward, but each element becomes an
	/// OpenChestResultInfo instead.
	/// </summary>
	public class CommandAPI_ClaimInboxMessageRewards_88__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.gameData.OpenChestResultInfo[]> { public CommandAPI_ClaimInboxMessageRewards_88__Fun(global::System.Action<global::lanvetor.evtedor.gameData.OpenChestResultInfo[]> _callback) : base(_callback, result => toArray(result, e => new lanvetor.evtedor.gameData.OpenChestResultInfo(e))) {} }
	public class CommandAPI_ClearCurrentAdviceId_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_ClearCurrentAdviceId_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_SetCurrentAdviceId_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_SetCurrentAdviceId_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_StartChainEvent_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_StartChainEvent_70__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// Runtime.toInt accepts the boxed double produced when the number arrives unboxed, so 250.0
	/// gives 250; a null result reaches the callback as 0.
	/// </summary>
	public class CommandAPI_PurchaseResourceSale_88__Fun : CommandAPI_Callback__Fun<int> { public CommandAPI_PurchaseResourceSale_88__Fun(global::System.Action<int> _callback) : base(_callback, result => global::haxe.lang.Runtime.toInt(result)) {} }
	public class CommandAPI_FinishSale_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_FinishSale_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_SavePaymentData_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_SavePaymentData_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_ApplyFacebookReward_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_ApplyFacebookReward_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_StartWatchVideoAd_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_StartWatchVideoAd_70__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// The result is wrapped in a DispatchingDictionary built with an identity key mapping and
	/// Runtime.toInt for values. That object is passed where a Dictionary&lt;string,int&gt; is
	/// expected, so the callback uses it through that type.
	/// </summary>
	public class CommandAPI_RecieveVideoAdRewardSurprise_88__Fun : CommandAPI_Callback__Fun<global::System.Collections.Generic.Dictionary<string,int>> { public CommandAPI_RecieveVideoAdRewardSurprise_88__Fun(global::System.Action<global::System.Collections.Generic.Dictionary<string,int>> _callback) : base(_callback, result => new global::lanvetor.DispatchingDictionary<string, int, int?>(k => k, v => global::haxe.lang.Runtime.toInt(v), result)) {} }
	public class CommandAPI_UpdateDailyRewardsChain_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_UpdateDailyRewardsChain_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_TickTournamentEnd_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_TickTournamentEnd_70__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// Unlike the gameData results, the reward type comes from defData; the raw result still goes
	/// straight to its constructor.
	/// </summary>
	public class CommandAPI_ReceiveTournamentReward_88__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.defData.TournamentPromoteReward> { public CommandAPI_ReceiveTournamentReward_88__Fun(global::System.Action<global::lanvetor.evtedor.defData.TournamentPromoteReward> _callback) : base(_callback, result => new lanvetor.evtedor.defData.TournamentPromoteReward(result)) {} }
	public class CommandAPI_PreprocessPrizePack_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_PreprocessPrizePack_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_UpdateContracts_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_UpdateContracts_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_UpdateContract_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_UpdateContract_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_StartContract_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_StartContract_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_FinishContract_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_FinishContract_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_ResetCompletedContractsCount_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_ResetCompletedContractsCount_70__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// Contract rewards get their own result type; a null result gives the callback null rather
	/// than an empty result object.
	/// </summary>
	public class CommandAPI_CollectContractReward_88__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.gameData.CollectContractRewardResult> { public CommandAPI_CollectContractReward_88__Fun(global::System.Action<global::lanvetor.evtedor.gameData.CollectContractRewardResult> _callback) : base(_callback, result => new lanvetor.evtedor.gameData.CollectContractRewardResult(result)) {} }
	public class CommandAPI_CollectAirportOverheadResources_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_CollectAirportOverheadResources_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_ReplaceContract_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_ReplaceContract_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_RefreshBlackMarket_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_RefreshBlackMarket_70__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// A single OpenChestResult is produced here, not an array as with ClaimDailyReward.
	/// </summary>
	public class CommandAPI_BuyBlackMarketItem_88__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.gameData.OpenChestResult> { public CommandAPI_BuyBlackMarketItem_88__Fun(global::System.Action<global::lanvetor.evtedor.gameData.OpenChestResult> _callback) : base(_callback, result => new lanvetor.evtedor.gameData.OpenChestResult(result)) {} }
	public class CommandAPI_GiveResourcesForCraftTutorial_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_GiveResourcesForCraftTutorial_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_CheckStateForClanWarTutorial_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_CheckStateForClanWarTutorial_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_TryResetClanDonateResourcesLimit_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_TryResetClanDonateResourcesLimit_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_ResetClanDonateResourcesLimitForReal_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_ResetClanDonateResourcesLimitForReal_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_SetClanWarHero_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_SetClanWarHero_70__Fun(global::System.Action _callback) : base(_callback) {} }
	public class CommandAPI_SetClanWarUnits_70__Fun : CommandAPI_Callback__Fun { public CommandAPI_SetClanWarUnits_70__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// The ServerCommandAPI adapters reuse the same two bases and the same unboxing and null rules;
	/// they differ only in naming.
	/// </summary>
	public class ServerCommandAPI_StartNpcChainTournament_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_StartNpcChainTournament_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_TickClanWar_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_TickClanWar_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_ApplyLastWarResult_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_ApplyLastWarResult_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_LockMap_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_LockMap_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_UpdateClanMemberLevel_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_UpdateClanMemberLevel_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_UpdatePlayerClanRating_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_UpdatePlayerClanRating_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_AdminCreateDock_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_AdminCreateDock_72__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// The result is wrapped in ClanData here, while AdminCreateClan further down reports only
	/// completion.
	/// </summary>
	public class ServerCommandAPI_CreateClan_72__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.clanData.ClanData> { public ServerCommandAPI_CreateClan_72__Fun(global::System.Action<global::lanvetor.evtedor.clanData.ClanData> _callback) : base(_callback, result => new lanvetor.evtedor.clanData.ClanData(result)) {} }
	public class ServerCommandAPI_AdminCreateClan_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_AdminCreateClan_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_ChangeMemberSkipClanWarsValue_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_ChangeMemberSkipClanWarsValue_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_AdminAddClanMembers_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_AdminAddClanMembers_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_AdminCopyCarrier_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_AdminCopyCarrier_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_AdminCopyPlayerMap_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_AdminCopyPlayerMap_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_SetPlayerCellResourceReward_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_SetPlayerCellResourceReward_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_SetReportResourceReward_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_SetReportResourceReward_72__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// Runtime.toString turns the result into a string; a null result still arrives as null, since
	/// Delegate never calls the converter for it.
	/// </summary>
	public class ServerCommandAPI_TransformAbilitiesCardsIntoNewOne_72__Fun : CommandAPI_Callback__Fun<string> { public ServerCommandAPI_TransformAbilitiesCardsIntoNewOne_72__Fun(global::System.Action<string> _callback) : base(_callback, result => global::haxe.lang.Runtime.toString(result)) {} }
	public class ServerCommandAPI_ChangeHeroAbilitySlotType_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_ChangeHeroAbilitySlotType_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_UpdateClanChest_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_UpdateClanChest_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_ChangeClanHeadhuntingSkipState_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_ChangeClanHeadhuntingSkipState_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_UpdateClanHeadhunting_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_UpdateClanHeadhunting_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_ResetClanHeadhuntingBase_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_ResetClanHeadhuntingBase_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_SpeedupClanHeadhuntingBaseReset_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_SpeedupClanHeadhuntingBaseReset_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_StartHeadhuntingBattle_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_StartHeadhuntingBattle_72__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// Runtime.toInt is passed as a method group and converts each element, so a result [3.0, 5.0]
	/// becomes int[] {3, 5}.
	/// </summary>
	public class ServerCommandAPI_CollectHeadhuntingChest_72__Fun : CommandAPI_Callback__Fun<int[]> { public ServerCommandAPI_CollectHeadhuntingChest_72__Fun(global::System.Action<int[]> _callback) : base(_callback, result => toArray(result, global::haxe.lang.Runtime.toInt)) {} }
	public class ServerCommandAPI_CollectPersonalHeadhuntingFinalReward_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_CollectPersonalHeadhuntingFinalReward_72__Fun(global::System.Action _callback) : base(_callback) {} }
	public class ServerCommandAPI_TryAddClanChestPoints_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_TryAddClanChestPoints_72__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// Uses the same element conversion as CollectHeadhuntingChest, with the same int[] callback
	/// type.
	/// </summary>
	public class ServerCommandAPI_CollectClanChest_72__Fun : CommandAPI_Callback__Fun<int[]> { public ServerCommandAPI_CollectClanChest_72__Fun(global::System.Action<int[]> _callback) : base(_callback, result => toArray(result, global::haxe.lang.Runtime.toInt)) {} }
	/// <summary>
	/// Uses the same element wrapping and callback type as ClaimDailyReward.
	/// </summary>
	public class ServerCommandAPI_OpenChest_72__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.gameData.OpenChestResult[]> { public ServerCommandAPI_OpenChest_72__Fun(global::System.Action<global::lanvetor.evtedor.gameData.OpenChestResult[]> _callback) : base(_callback, result => toArray(result, e => new global::lanvetor.evtedor.gameData.OpenChestResult(e))) {} }
	/// <summary>
	/// Each element becomes a ChestRewardCategory from defData, keeping the array's order and
	/// length.
	/// </summary>
	public class ServerCommandAPI_ResetLotteryWheel_72__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.defData.ChestRewardCategory[]> { public ServerCommandAPI_ResetLotteryWheel_72__Fun(global::System.Action<global::lanvetor.evtedor.defData.ChestRewardCategory[]> _callback) : base(_callback, result => toArray(result, e => new global::lanvetor.evtedor.defData.ChestRewardCategory(e))) {} }
	/// <summary>
	/// One WheelLotteryChestResult wraps the whole result; no array conversion is involved.
	/// </summary>
	public class ServerCommandAPI_GetLotteryWin_72__Fun : CommandAPI_Callback__Fun<global::lanvetor.evtedor.gameData.WheelLotteryChestResult> { public ServerCommandAPI_GetLotteryWin_72__Fun(global::System.Action<global::lanvetor.evtedor.gameData.WheelLotteryChestResult> _callback) : base(_callback, result => new global::lanvetor.evtedor.gameData.WheelLotteryChestResult(result)) {} }
	public class ServerCommandAPI_ChangeRandomSlotSkill_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_ChangeRandomSlotSkill_72__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// Runtime.toBool converts the result. Because null becomes default(bool), the callback sees
	/// false both for a false result and for no result.
	/// </summary>
	public class ServerCommandAPI_UpdateSrPaymentWalls_72__Fun : CommandAPI_Callback__Fun<bool> { public ServerCommandAPI_UpdateSrPaymentWalls_72__Fun(global::System.Action<bool> _callback) : base(_callback, result => global::haxe.lang.Runtime.toBool(result)) {} }
	public class ServerCommandAPI_SetSrPaymentData_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_SetSrPaymentData_72__Fun(global::System.Action _callback) : base(_callback) {} }
	/// <summary>
	/// Completion-only like most adapters here; a typed variant would need a converter passed to
	/// the generic base instead.
	/// </summary>
	public class ServerCommandAPI_UpdateOffers_72__Fun : CommandAPI_Callback__Fun { public ServerCommandAPI_UpdateOffers_72__Fun(global::System.Action _callback) : base(_callback) {} }
}
