using Evtedor.Utils;

namespace Evtedor.HeroAbilities
{
    /// <summary>
    /// The texts of a hero's movement stats in the hero info: a speed or range as its number,
    /// the squad position as the hero's speed against its squad's in percent ("+20%").
    /// </summary>
    public static class HeroRatingsHelper
    {
        public static string GetMoveSpeedDescription(int value)
        {
            return Formatter.SplitNumber(value);
        }

        public static string GetSquadPosition(double squadSpeedPercent)
        {
            return Formatter.PercentTo(squadSpeedPercent, 100);
        }
    }
}
