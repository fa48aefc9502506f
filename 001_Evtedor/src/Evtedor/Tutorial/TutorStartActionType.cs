/*
 * Kinds of action a tutorial step can run, covering camera moves, highlighting on and off, GUI
 * opening and closing, locks, battle controls and hero setup. Two small enums for button-name
 * matching and ordering follow. No member has an explicit value, so each takes its position from
 * zero, and inserting or reordering members renumbers those after it.
 */
namespace Evtedor.Tutorial
{
	public enum TutorStartActionType
	{
		SendBatch,
		ShowMarketItem,
		ShowMarketTab,
		SureGui,
		BuildDock,
		CloseGui,
		CloseGuiExcept,
		CloseChect,
		UnlockObject,
		UnlockGlobalMapCellTap,
		MoveCameraToObject,
		MoveCameraToGlobalObject,
		MoveCameraToGlobalCell,
		MoveCameraToCoords,
		MoveCameraToSlot,
		/// <summary>
		/// Highlight members come in On and Off pairs: objects, slots, global objects, battle map
		/// items, clan global enemies and map items.
		/// </summary>
		HiglightObjectOn,
		HiglightSlotOn,
		GiveResourcesForCraft,
		GiveHeroesForFuse,
		SetHeroForSkill,
		HighlightSacrificeHero,
		HiglightSlotOff,
		HiglightObjectOff,
		SelectObject,
		ClearSelection,
		HiglightGlobalObjectOn,
		HiglightGlobalObjectOff,
	    LockCamera,
	    AttackNpc,
        ClearBattle,
        LockBattleActions,
        HighlightBattleMapItemOff,
        HighlightBattleMapItemOn,
        DoBattleAction,
        ShowBattleArrow,
        HideBattleArrow,
		 SkipStage,
		 LockScroll,
		 LockToggles,
		 ShowCarouselItem,
		 OpenChest,
		 SetHeroToBoost,
		 HighlightAdvice,
		 LockAllButtons,
		 LockSwipe,
		 ClearBattleSelection,
		 GotoMine,
	    SetScreenBattleHelpTextVisible,
		SetForceHideSpeedUpButton,
		SetScreenBattleRetreatButtonVisible,
		SetScreenBattleTimerBlockVisible,
	    SetEnableActions,
	    DisableSkipChestAnimation,
	    DisableBadges,
	    ActivateBuff,
	    TimeScale,
		HighlightPlayerEnemyBase,
        BeforeButtonTap,
        SetBubblesInteractable,
        SetSquadsSwipeTipActive,
        BattleEndDialogHideAdditionalInfos,
        FacebookButtonDisable,
		ZoomCamera,
		SetBubbleInteractable,
		HighlightClanGlobalEnemiesOn,
		HighlightClanGlobalEnemiesOff,
		GoHome,
		CheckIfDockBuilt,
		CheckStateForClanWarTutorial,
		SetUpHeroForAbilitiesTutorial,
		ScrollToHeroForAbilitiesTutorial,
		DrawAbilityCardEffect,
		ScrollToAbilitiesInfoAndPrepareSlot,
		ScrollToAbilitiesInfo,
		ForbidToCloseTooltips,
		CheckAbilitiesTutorRequisition,
		SelectHeroForExpertiseCardTutorial,
		UnhighlightHeroForExpertiseCardTutorial,
		HiglightMapItemOff,
		HiglightMapItemOn,
		CheckExpertiseAddRequisition,
	}

	/// <summary>
	/// Exact is 0 and Contains is 1.
	/// </summary>
	public enum TutorialButtonNameMatching
	{
		Exact,
		Contains,
	}

	/// <summary>
	/// Two ordering choices: AlphabeticalLast is 0 and LastAdded is 1.
	/// </summary>
	public enum TutorialButtonOrderPriority
	{
		AlphabeticalLast,
		LastAdded
	}
}
