/*
 * Records a hero mine exposure with the base level, base defense value, hero definition id, hero
 * level and fusion count. All of these are unsigned except the id and the flag.
 */
using JsonFx.Json;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.HeroMineExposed)]
    public class HeroMineExposedEvent : TrackEventRequest
    {
        [JsonName("if_naval")]
        public bool IsClanBase { get; set; }

        [JsonName("base_level")]
        public uint BaseLevel { get; set; }

        [JsonName("base_defence_value")]
        public uint BaseDefenseValue { get; set; }

        [JsonName("hero_def")]
        public string DefId { get; set; }

        [JsonName("hero_level")]
        public uint HeroLevel { get; set; }

        [JsonName("hero_fusion")]
        public uint FusionCount { get; set; }
    }
}
