/*
 * Skip action kinds for tutorial steps: taps, a timer, battle, window, chest and tooltip
 * conditions. Values are implicit from zero, so inserting a member shifts every later value.
 */
namespace Evtedor.Tutorial
{
	public enum TutorSkipActionType
	{
		AnyTap,
		GroundTap,
		ButtonTap,
	    Timer,
		ObjectTap,
		SlotTap,
		GlobalObjectTap,
		SwitchComplete,
		CurrentLocation,
		BattleEnd,
		BattleActionDone,
		CloseChest,
		ObjectDestroyed,
		PlayerEnemyBaseTap,
		GlobalMapCellTap,
		AllSquadsSelectedByGroup,
		AllWindowsClosed,
		LocationMode,
		ObjectAvailable,
		WaitForAllTooltipsToClose,
		ExpCardSquadHeroTap,
		ExpertiseLevelGained,
		HeroAbilitiesTutorialHeroFoundAndButtonReady,
		NotAPresentationMode,
		WaitForOpenChestQueueEnds,
	}
}
