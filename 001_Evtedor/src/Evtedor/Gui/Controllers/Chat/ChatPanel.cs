/*
 * Mirrors a ChatRoom in a compact strip. Init subscribes to the room's message and count events
 * and connects it. Each event redraws the last message and unread count of the current channel,
 * and OnDestroy unsubscribes and raises Closed. Close only destroys the object, so Closed is
 * raised from OnDestroy, including when the object is destroyed by other means.
 */
using System;
using System.Linq;
using Evtedor.Chat;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Chat
{
    /// <summary>
    /// The small chat panel of a screen: the last message of the current channel and the count of
    /// new ones. Its open button asks for the chat window, its close button closes it.
    /// </summary>
    public class ChatPanel : MonoBehaviour
    {
        [SerializeField]
        private Text _lastMessage;
        [SerializeField]
        private Text _newMessagesCount;

        private ChatRoom _chat;

        public event Action Closed;
        public event Action OpenChat;

        /// <summary>
        /// userId and logic are not used. The handlers are attached before Connect, and the panel
        /// is drawn once at the end, so it is filled even if no event ever comes.
        /// </summary>
        public void Init(string userId, ChatRoom chat, ISharedLogic logic)
        {
            _chat = chat;
            _chat.OnMessageRecieved += OnMessageRecieved;
            _chat.OnNewMessagesCountChanged += UpdateView;
            _chat.Connect();
            UpdateView();
        }

        public void OnOpenChat()
        {
            if (OpenChat != null)
                OpenChat();
        }

        public void Close()
        {
            Destroy(gameObject);
        }

        private void OnMessageRecieved(ChatChannel channel, ChatMessage message)
        {
            UpdateView();
        }

        private void UpdateView()
        {
            var channel = _chat.CurrentChannel;
            var last = _chat.GetFilteredMessages(channel).LastOrDefault();
            // A system message shows its formatted text alone, others show "Name: Text", and an
            // empty filtered list gives an empty line.
            _lastMessage.text = last == null ? string.Empty : last.System ? last.GetTextWithArgs() : last.Name + ": " + last.Text;
            var count = _chat.NewMessagesCount(channel);
            // A zero count clears the badge instead of showing 0.
            _newMessagesCount.text = count > 0 ? count.ToString() : string.Empty;
        }

        private void OnDestroy()
        {
            // The null check covers an object destroyed before Init ever ran.
            if (_chat != null)
            {
                _chat.OnMessageRecieved -= OnMessageRecieved;
                _chat.OnNewMessagesCountChanged -= UpdateView;
            }
            if (Closed != null)
                Closed();
        }
    }
}
