/*
 * Holds the JSON fields shared by player records: name, experience ("xp") and a map of linked
 * accounts.
 */
using System.Collections.Generic;
using JsonFx.Json;

namespace Evtedor.Server
{
    public class PlayerInfoBase
    {
        [JsonName("name")]
        public string Name { get; set; }

        [JsonName("xp")]
        public int Experience { get; set; }

        [JsonName("links")]
        public Dictionary<string, string> Links { get; set; }
    }
}
