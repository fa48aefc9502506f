/*
 * Records a loading stage with its loading time and a first-load flag. It overrides both the JSON
 * body and the DeltaDNA parameters.
 */
using DeltaDNA;
using JsonFx.Json;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using System.Collections.Generic;
using System.Linq;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.LoadingProgress)]
    public class LoadingProgressEvent : TrackEventRequest
    {
        [JsonName("stage")]
        public string Stage { get; set; }

        [JsonName("loading_time")]
        public int LoadingTime { get; set; }

        [JsonName("if_first_loading")]
        public bool IfFirstLoading { get; set; }

        protected override string GetBody()
        {
            // The body is serialized, read back as a dictionary, stripped of null-valued keys and
            // serialized again, so an unset Stage is left out instead of being sent as null.
            string temp = JsonWriter.Serialize(this);
            var tempArray =
                JsonReader.Deserialize<Dictionary<string, object>>(temp);
            // The keys are copied into a list first, because removing entries while enumerating
            // the dictionary's keys would throw.
            var toRemove = tempArray.Keys.Where(s => tempArray[s] == null).ToList();
            toRemove.ForEach(s => tempArray.Remove(s));
            return JsonWriter.Serialize(tempArray);
        }

        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            gameEvent.AddParam("stage", Stage);
            gameEvent.AddParam("loadingTime", LoadingTime);
            gameEvent.AddParam("ifFirstLoading", IfFirstLoading);
        }
    }
}
