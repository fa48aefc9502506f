/// <summary>
/// Identifies a battle offer kind by a fixed integer from 0 to 7.
/// </summary>
public enum BattleOfferId
{
	BuildTrainingGround = 0,
	LackOfHero          = 1,
	UnitUpgrades        = 2,
	HelipadUpgrade      = 3,
	TrainingGroundUpgrade = 4,
	Default             = 5,
	DockUpgrade			= 6,
	StorageUpgrade 		= 7,
}
