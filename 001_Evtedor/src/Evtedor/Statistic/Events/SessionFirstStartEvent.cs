/*
 * SessionFirstStart event with one field, the loading time, written to JSON as loading_time.
 */
using DeltaDNA;
using Evtedor.Utils;
using UnityEngine;
using JsonFx.Json;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.SessionFirstStart)]
    public class SessionFirstStartEvent : TrackEventRequest
    {
        [JsonName("loading_time")]
        public int LoadingTime { get; set; }
    }
}
