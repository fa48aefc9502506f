using Evtedor.Chat;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common;

namespace Evtedor.Gui.Controllers.Chat
{
    /// <summary>
    /// One message in the chat window's list: the sender's name, the time and the text, system
    /// messages in their localized form. A click on the name visits the sender's map; another
    /// player's message can block its sender, whose messages the window hides from then on.
    /// </summary>
    [Resource("Gui/Chat/ChatMessageView")]
    public class ChatMessageView : GuiController, ICarouselItem<ChatMessage>
    {
        [SerializeField]
        private Text _name;
        [SerializeField]
        private Text _time;
        [SerializeField]
        private Text _text;

        private ChatWindow _chatWindow;

        public ChatMessage Data { get; private set; }

        public RectTransform Rect
        {
            get { return transform as RectTransform; }
        }

        public void SetChatWindow(ChatWindow chatWindow)
        {
            _chatWindow = chatWindow;
        }

        public void Init(ChatMessage data)
        {
            Data = data;
            _name.text = data.System ? string.Empty : data.Name;
            _time.text = Converter.GetDateTimeFromUnixTime(data.Time).ToLocalTime().ToString("HH:mm");
            _text.text = data.System ? data.GetTextWithArgs() : data.Text;
        }

        public void Clear()
        {
            Data = null;
        }

        [EventHandler]
        private void OnNameClicked()
        {
            if (Data == null || Data.System || string.IsNullOrEmpty(Data.MapId))
                return;
            if (_chatWindow != null)
                _chatWindow.Close();
            GameStateManager.MapVisitPreview(Data.MapId, Data.UserId);
        }

        public void OnBlockClicked()
        {
            if (Data == null || Data.System || Data.UserId == _logic.Data.self.userId)
                return;
            _dataCenter.Chat.BlockUser(new ChatUser { UserId = Data.UserId, Name = Data.Name, MapId = Data.MapId });
            if (_chatWindow != null)
                _chatWindow.UpdateTab();
        }
    }
}
