/*
 * Kinds of chat server messages, from the auth handshake through ping and pong to subscribe and
 * unsubscribe.
 */
using Evtedor.SharedLogic;

namespace Evtedor.Chat
{
    public enum ServerMessageType
    {
        auth,
        authComplete,
        complaint,
        connected,
        disconnected,
        error,
        message,
        ping,
        pong,
        post,
        reply,
        subscribe,
        unsubscribe
    }

}
