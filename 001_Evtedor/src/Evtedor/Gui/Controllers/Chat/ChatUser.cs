using JsonFx.Json;

namespace Evtedor.Gui.Controllers.Chat
{
    /// <summary>
    /// A chat user as the blocked list keeps it: who, under what name, and the map to visit.
    /// </summary>
    public class ChatUser
    {
        [JsonName("userId")]
        public string UserId { get; set; }

        [JsonName("name")]
        public string Name { get; set; }

        [JsonName("mapId")]
        public string MapId { get; set; }
    }
}
