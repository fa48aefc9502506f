/*
 * Records a hero's id, level and rank as JSON-named properties. Unlike in HeroEventBase, the rank
 * here is a plain int, so it always has a value.
 */
using JsonFx.Json;
using lanvetor.evtedor.gameData;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.HeroStatus)]
    internal class HeroStatusEvent : TrackEventRequest
    {
        [JsonName("hero_id")]
        public string HeroId { get; set; }

        [JsonName("hero_level")]
        public int HeroLevel { get; set; }

        [JsonName("hero_rank")]
        public int HeroRank { get; set; }
    }
}
