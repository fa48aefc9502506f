/*
 * Debug panel for a chat room. Start creates the room, and OnGUI buttons connect using the first
 * configured chat host and the chat port, disconnect, or send a test message to the country or
 * clan channel. Update pumps the room on every frame.
 */
using UnityEngine;

public class ChatTester : MonoBehaviour
{
    private Evtedor.Chat.ChatRoom _room;

    // The user it connects as and that user's current session id, set in the Inspector.
    public string UserId = "2";
    public string AuthKey = "AUTH_KEY_PLACEHOLDER";

    public ChatTester() {}

    private void Start()
    {
        _room = new Evtedor.Chat.ChatRoom();
    }

    public void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 100, 100), "Connect"))
        {
            // Apart from the configured host and port, only AuthKey and UserId come from Inspector
            // fields; the other arguments are fixed strings.
            _room.Connect(Evtedor.Configuration.Config.Instance.ChatHosts[0], Evtedor.Configuration.Config.Instance.ChatPort, "userName", AuthKey, "RU", UserId, "2", "2");
        }

        if (GUI.Button(new Rect(100, 200, 100, 100), "Disconnect"))
        {
            _room.Disconnect();
        }

        if (GUI.Button(new Rect(100, 300, 100, 100), "Send"))
        {
            _room.Send("test msg", Evtedor.Chat.ChatChannel.Country);
        }

        if (GUI.Button(new Rect(100, 400, 100, 100), "Send to Clan"))
        {
            _room.Send("test CLAN!!!!! msg", Evtedor.Chat.ChatChannel.Clan);
        }
    }

    private void Update()
    {
        if (_room != null)
        {
            _room.Update();
        }
    }
}
