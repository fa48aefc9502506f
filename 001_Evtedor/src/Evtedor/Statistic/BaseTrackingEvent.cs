/*
 * Base for statistics requests. Each instance gets the app id "nrc", the debug flag set to true
 * and a new GUID request id. Stringify wraps the body in a JSON object whose single key is the
 * request name that StatisticsRequestClassAttribute returns for the runtime type; Serialize
 * encodes that text as UTF-8.
 */
using System;
using System.Text;
using JsonFx.Json;

namespace Evtedor.Statistic
{
    public class BaseTrackingEvent
    {
        public BaseTrackingEvent()
        {
            AppId = "nrc";
            Debug = true;
            RequestId = Guid.NewGuid().ToString();
        }

        [JsonName("request_id")]
        public string RequestId { get; private set; }

        [JsonName("app_id")]
        public string AppId { get; private set; }

        [JsonName("debug")]
        public bool Debug { get; private set; }

        public byte[] Serialize()
        {
            return Encoding.UTF8.GetBytes(Stringify());
        }

        public string Stringify()
        {
            string body = GetBody();
            var sb = new StringBuilder();
            sb.AppendLine("{");
            sb.Append(@"""");
            // GetType returns the most derived type, so each subclass is wrapped under its own
            // request name.
            sb.Append(StatisticsRequestClassAttribute.GetRequestName(this.GetType()));
            sb.Append(@""":");
            sb.AppendLine(body);
            sb.AppendLine("}");
            return sb.ToString();
        }

        /// <summary>
        /// Subclasses override this to change the inner JSON; the default writes this object with
        /// JsonFx, which applies the JsonName keys.
        /// </summary>
        protected virtual string GetBody()
        {
            return JsonWriter.Serialize(this);
        }
    }
}
