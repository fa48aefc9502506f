/*
 * Holds a list of ids joined into one string for JSON output as facebook_id. Unlike the other
 * events here, it has no base type.
 */
using System.Linq;
using JsonFx.Json;

namespace Evtedor.Statistic.Events
{
    public class RequestSentEvent
    {
        [JsonName("facebook_id")]
        public string FacebookId { get; private set; }

        public void SetIds(string[] ids)
        {
            // Null or empty input gives an empty string, so the field is never null. For example,
            // ids a and b become "a,b".
            if (ids == null || ids.Length == 0)
            {
                FacebookId = string.Empty;
                return;
            }

            FacebookId = string.Join(",", ids);
        }
    }
}
