/*
 * JSON model of a server-sent dialog with a title, a message, a stop-processing flag and buttons;
 * ServerDialogHandler shows it only with one or two buttons.
 */
using JsonFx.Json;

namespace Evtedor.Server
{
    public class ServerDialogData
    {
        [JsonName("title")]
        public string Title { get; private set; }

        [JsonName("message")]
        public string Message { get; private set; }

        [JsonName("stopProcessing")]
        public bool StopProcessing { get; private set; }

        [JsonName("buttons")]
        public ServerDialogButtonData[] Buttons { get; private set; }
    }
}
