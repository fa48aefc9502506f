using System;

namespace Evtedor.Models
{
    /// <summary>
    /// Each value is a single bit, so a combination names every unmet condition.
    /// </summary>
    [Flags]
    public enum RestrictionFlags
    {
        None = 0,
        PlayerLevel = 1,
        OpenCell = 2,
        CaptureCell = 4,
        BuildingsLevel = 8,
        ClanLevel = 16,
        MoreExpensiveIapBought = 32,
        MoreExpensiveIapNotBought = 64,
        TutorailStageDone = 128,
        HeroLevel = 256
    }
}
