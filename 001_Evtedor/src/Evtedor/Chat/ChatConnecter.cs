/*
 * Connects the ChatRoom when the scene object starts, updates it each frame, and disconnects it on
 * app pause or quit; on resume it connects again. Init must run before Start, because Start uses
 * the room.
 */
using UnityEngine;
using System.Net.Sockets;

namespace Evtedor.Chat
{
    public class ChatConnecter : MonoBehaviour
    {
        private ChatRoom _chat;

        public void Init(ChatRoom chat)
        {
            _chat = chat;
        }

        void Start()
        {
            _chat.Connect();
        }
        void Update()
        {
            _chat.Update();
        }

        void OnApplicationPause(bool pausedState)
        {
            if (pausedState)
            {
                _chat.Disconnect();
            }
            else
            {
                _chat.Connect();
            }
        }

        void OnApplicationQuit()
        {
            _chat.Disconnect();
        }
    }
}
