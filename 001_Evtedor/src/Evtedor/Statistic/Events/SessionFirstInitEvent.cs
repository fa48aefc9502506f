/*
 * SessionFirstInit event whose request body is its own JSON with every null-valued key removed.
 */
using System.Linq;

using JsonFx.Json;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.SessionFirstInit)]

    public class SessionFirstInitEvent: TrackEventRequest
    {
        protected override string GetBody()
        {
            // Round-trips the object through JSON into a dictionary so that null entries can be
            // dropped. For example, {"a":1,"b":null} is sent as {"a":1}.
            var str = JsonWriter.Serialize(this);
            var tempArray = JsonReader.Deserialize<System.Collections.Generic.Dictionary<string, object>>(str);

            // The keys are copied into a list first, because removing entries while enumerating
            // Keys would throw.
            System.Collections.Generic.List<string> nullValues = tempArray.Keys.Where(s => tempArray[s] == null).ToList();
            nullValues.ForEach(s => tempArray.Remove(s));

            return JsonWriter.Serialize(tempArray);
        }
    }
}
