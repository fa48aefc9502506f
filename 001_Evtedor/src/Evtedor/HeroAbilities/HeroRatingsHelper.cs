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

        /// <summary>
        /// A unit's speed and attack range in its info, shown as the hero's are.
        /// </summary>
        public static string SpeedToString(this int speed)
        {
            return GetMoveSpeedDescription(speed);
        }

        public static string AttackRangeToString(this int range)
        {
            return GetMoveSpeedDescription(range);
        }

        public static string GetSquadPosition(double squadSpeedPercent)
        {
            return Formatter.PercentTo(squadSpeedPercent, 100);
        }
    }
}
