/// <summary>
/// String ids of tutorial stages, mostly a name followed by a stage number. These are compile-time
/// constants, so callers embed the values and must be rebuilt after any change.
/// </summary>
public static class TutorialName
{
    public const string _tutorialClanStartStage = "clan1";
    public const string _tutorialClanFinishStage = "clan2";
    public const string _lastTutorStage = "stage10";
    public const string clanWar3 = "clanWar3";
    public const string clanWar0 = "clanWar0";
    public const string shieldOff0 = "shieldOff0";
    public const string FuseHeroTutorialStageId = "heroFuse0";
    /// <summary>
    /// The only id here that contains a hyphen.
    /// </summary>
    public const string clan3_chat = "clan3-chat";
    public const string boost1 = "boost1";
    public const string openEquipCell0 = "openEquipCell0";
    public const string npcChainsMain0 = "npcChainsMain0";
    public const string npcChainsMain1 = "npcChainsMain1";
    public const string npcChainsMain2 = "npcChainsMain2";
    public const string npcChainRecover0 = "npcChainRecover0";
    public const string npcChainRecover1 = "npcChainRecover1";
    /// <summary>
    /// The field name lacks the trailing 0 that its value carries.
    /// </summary>
    public const string heroAbilities = "heroAbilities0";
    /// <summary>
    /// This id and the next carry no stage number.
    /// </summary>
    public const string speedupUnitsPurchaseByVideo = "speedupUnitsPurchaseByVideo";
    public const string speedupUnitsTrainingByVideo = "speedupUnitsTrainingByVideo";
}
