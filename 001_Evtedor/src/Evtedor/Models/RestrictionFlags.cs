using System;

namespace Evtedor.Models
{
    /// <summary>
    /// Values are sequential rather than single bits, so combinations overlap. For example, 3
    /// (CaptureCell) equals PlayerLevel | OpenCell. Compare values with equality, not bit tests.
    /// </summary>
    [Flags]
    public enum RestrictionFlags
    {
        None = 0,
        PlayerLevel = 1,
        OpenCell = 2,
        CaptureCell = 3,
        BuildingsLevel = 4,
        ClanLevel = 5,
        MoreExpensiveIapBought = 6,
        MoreExpensiveIapNotBought = 7,
        TutorailStageDone = 8,
        HeroLevel = 9
    }
}
