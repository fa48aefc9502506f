using JsonFx.Json;

namespace Evtedor.Chat
{
    /// <summary>
    /// One packet of the chat protocol, either way: its type, the channel and chat message it
    /// concerns, the player's identity for auth, and an error's code and text.
    /// </summary>
    public class ServerMessage
    {
        public ServerMessage()
        {
        }

        public ServerMessage(ServerMessageType type)
        {
            Type = type;
        }

        [JsonName("type")]
        public ServerMessageType Type { get; set; }

        [JsonName("channel")]
        public ChatChannel Channel { get; set; }

        [JsonName("message")]
        public ChatMessage Message { get; set; }

        [JsonName("history")]
        public ChatMessage[] History { get; set; }

        [JsonName("userId")]
        public string UserId { get; set; }

        [JsonName("name")]
        public string Name { get; set; }

        [JsonName("sessionId")]
        public string SessionId { get; set; }

        [JsonName("country")]
        public string Country { get; set; }

        [JsonName("clanId")]
        public string ClanId { get; set; }

        [JsonName("mapId")]
        public string MapId { get; set; }

        [JsonName("errorCode")]
        public string ErrorCode { get; set; }

        [JsonName("errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
