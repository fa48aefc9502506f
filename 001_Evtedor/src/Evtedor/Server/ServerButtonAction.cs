/*
 * JSON model of one server dialog button action: an action name plus free-form parameters.
 */
using System.Collections.Generic;
using JsonFx.Json;

namespace Evtedor.Server
{
    public class ServerButtonAction
    {
        [JsonName("action")]
        public string Action { get; private set; }
        [JsonName("parameters")]
        public Dictionary<string, object> Parameters { get; private set; }
    }
}
