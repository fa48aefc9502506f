/*
 * JSON model of a server dialog button: its title, whether pressing it stops further processing,
 * and its actions.
 */
using JsonFx.Json;

namespace Evtedor.Server
{
    public class ServerDialogButtonData
    {
        [JsonName("title")]
        public string Title { get; private set; }

        [JsonName("stopProcessing")]
        public bool StopProcessing { get; private set; }

        [JsonName("actions")]
        public ServerButtonAction[] Actions{ get; private set; }
    }
}
