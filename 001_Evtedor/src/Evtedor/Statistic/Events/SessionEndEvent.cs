/*
 * Session-end event whose fields JsonFx writes under the snake_case names in the JsonName
 * attributes. It stores a duration and an end code, plus the memory, sector, occupied-object and
 * NPC and PvP base figures required by IBaseSessionDataProvider. SessionStartEvent implements the
 * same interface with the same fields. The class only stores values and computes none.
 */
using JsonFx.Json;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.SessionEnd)]
    public class SessionEndEvent : TrackEventRequest, IBaseSessionDataProvider
    {
        [JsonName("session_duration")]
        public int SessionDuration { get; set; }

        [JsonName("end_code")]
        public string EndCode { get; set; }

        [JsonName("memory_usage")]
        public int MemoryUsage { get; set; }

        [JsonName("sector_amt")]
        public int SectorAmt { get; set; }

        [JsonName("object_occupied_amt")]
        public int ObjectOccupiedAmt { get; set; }

        [JsonName("npc_base_amt")]
        public int NpcBaseAmt { get; set; }

        [JsonName("pvp_base_amt")]
        public int PvpBaseAmt { get; set; }

        /// <summary>
        /// The base levels are floats, unlike the int min and max levels, so they can hold
        /// fractional values.
        /// </summary>
        [JsonName("npc_base_level")]
        public float NpcBaseLevel { get; set; }

        [JsonName("pvp_base_level")]
        public float PvpBaseLevel { get; set; }

        [JsonName("npc_min_level")]
        public int NpcMinLevel { get; set; }

        [JsonName("pvp_min_level")]
        public int PvpMinLevel { get; set; }

        [JsonName("npc_max_level")]
        public int NpcMaxLevel { get; set; }

        [JsonName("pvp_max_level")]
        public int PvpMaxLevel { get; set; }
    }
}
