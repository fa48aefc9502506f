/*
 * Holds one reward option for a hero parts cell: a def id plus a minimum and maximum value,
 * readonly after construction.
 */
namespace Evtedor.GlobalMap.HeroPartsCell
{
    public class HeroPartsCellAvailableRewardData
    {
        public readonly string DefId;
        public readonly int MinValue;
        public readonly int MaxValue;

        public HeroPartsCellAvailableRewardData(string defId, int minValue, int maxValue)
        {
            DefId = defId;
            MinValue = minValue;
            MaxValue = maxValue;
        }
    }
}
