namespace Evtedor.Gui.Controllers.BattleFieldContent
{
    /// <summary>
    /// Priorities of the reasons to turn off the back button: a call of a lower priority cannot
    /// undo one of a higher. The gui manager's own start-up lock is 0.
    /// </summary>
    public static class BackButtonProcessingReasonType
    {
        public const int TutorialStageActive = 1;
    }
}
