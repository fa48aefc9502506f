using Evtedor.Chat;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Chat
{
    /// <summary>
    /// A chat window tab showing one channel.
    /// </summary>
    public class ChatTab : DialogTab
    {
        [SerializeField]
        private ChatChannel _channel;

        public ChatChannel Channel
        {
            get { return _channel; }
        }
    }
}
