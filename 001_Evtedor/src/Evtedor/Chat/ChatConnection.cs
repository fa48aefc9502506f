/*
 * Keeps a TCP chat connection to the server that is reconnected after failures. Each message is
 * JSON followed by a separator string. Socket and timer callbacks run off the main thread and put
 * ServerMessages, including connected, disconnected and error notices, into one list guarded by a
 * lock. RecieveMessages takes that list and raises MessageReceived for each entry on the caller's
 * thread. Once connected, a ping goes out every 30 s. If no pong arrives within 60 s, or a read
 * fails, the connection is torn down and rebuilt. A failed connect is retried after 10 s, and
 * Disconnect stops reconnects by setting _closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;

using JsonFx.Json;

using Elravan.Log;

namespace Evtedor.Chat
{
    public class ChatConnection
    {
        public event Action<ServerMessage> MessageReceived;

        /// <summary>
        /// Frames each message in both directions. It is 3 UTF-8 bytes long, which the receive loop
        /// counts when it trims the buffer.
        /// </summary>
        private const string _pckgSeparator = "#\"#";
        private bool _closed = false;
        private IPEndPoint _endPoint;
        private IPAddress _ip;
        /// <summary>
        /// The current connection state. Callbacks compare against it to tell whether their state
        /// is stale.
        /// </summary>
        private StateObject _so;
        private Timer _pingTimer;
        private Timer _pongTimer;
        private Timer _retryTimer;
        /// <summary>
        /// After a ping is sent, a pong must arrive within this time or Reconnect runs.
        /// </summary>
        private int _pingPongTimeout = 60 * 1000; // 1 min
        private int _pingTime = 30 * 1000; // 30 sec
        public const float RECONNECT_TIMEOUT = 10; // 10 sec

        /// <summary>
        /// Every StateObject made by Reconnect shares this list, so notices queued before a
        /// reconnect are not lost.
        /// </summary>
        private List<ServerMessage> _messages = new List<ServerMessage>();
        /// <summary>
        /// Static, so this one lock guards queue access for every instance.
        /// </summary>
        static private object _locker = new object();

        #region public

        public void ConnectToChat(string url, int port)
        {
            // Parse accepts only a literal IP address, so a host name makes it throw.
            _ip = IPAddress.Parse(url);
            _endPoint = new IPEndPoint(_ip, port);
            _so = new StateObject() { Messages = _messages };

            Connect(_so);
        }

        public void RecieveMessages()
        {
            List<ServerMessage> list;
            lock (_locker)
            {
                // Copies and clears the list under the lock, then calls the handlers outside it,
                // so a handler never holds the lock while socket threads wait.
                list = new List<ServerMessage>(_messages);
                _messages.Clear();
            }

            if (MessageReceived != null)
                foreach (var message in list)
                {
                    MessageReceived(message);
                }
        }

        public void Disconnect()
        {
            // Makes later Reconnect calls return early.
            _closed = true;

            if (_so != null && _so.WorkSocket != null)
                _so.WorkSocket.Close();
            _so = null;

            if (_pingTimer != null)
                _pingTimer.Dispose();
            _pingTimer = null;
            if (_pongTimer != null)
                _pongTimer.Dispose();
            _pongTimer = null;
            if (_retryTimer != null)
                _retryTimer.Dispose();
            _retryTimer = null;

            lock (_locker)
            {
                // Queued like the other notices, so listeners hear of the disconnect on the next
                // RecieveMessages.
                _messages.Add(new ServerMessage(ServerMessageType.disconnected));
            }
        }

        public bool Send(ServerMessage message)
        {
            // Only the message types the client sends are accepted. Pings skip this check by
            // calling SendMessageToServer directly.
            if (message.Type != ServerMessageType.post
                && message.Type != ServerMessageType.reply
                && message.Type != ServerMessageType.complaint
                && message.Type != ServerMessageType.subscribe
                && message.Type != ServerMessageType.unsubscribe)
            {
                Tracer.LogWarning("Wrong data type to send : " + message.Type, TagType.Chat);
                return false;
            }

            return SendMessageToServer(message);
        }

        #endregion

        #region private

        private bool SendMessageToServer(ServerMessage message)
        {
            // When there is no live socket, an error message with code "disconnected" is queued
            // for listeners and false is returned.
            if (_so == null || _so.WorkSocket == null || !_so.WorkSocket.Connected)
            {
                SendDisconnectedMessage("socket should be connected");
                return false;
            }

            string json = JsonWriter.Serialize(message);
            byte[] bufferOnSend = Encoding.UTF8.GetBytes(json + _pckgSeparator);

            Tracer.Log("Send : " + json, TagType.Chat);

            try
            {
                _so.WorkSocket.BeginSend(bufferOnSend, 0, bufferOnSend.Length, 0, new AsyncCallback(SendBeginCallback), _so);
            }
            catch (Exception ex)
            {
                SendDisconnectedMessage(ex.Message);
                return false;
            }

            // True only means the async send was started. Completion or failure is just logged in
            // SendBeginCallback.
            return true;
        }

        private void SendDisconnectedMessage(string msg)
        {
            ServerMessage message = new ServerMessage(ServerMessageType.error);
            message.ErrorCode = "disconnected";
            message.ErrorMessage = msg;   
            
            Tracer.Log(msg, TagType.Chat);

            lock (_locker)
            {
                _messages.Add(message);
            }
        }

        private void Connect(StateObject so)
        {
            Tracer.Log("connect chat chanel to " + _endPoint, TagType.Chat);

            so.WorkSocket = new Socket(_ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

            so.WorkSocket.SendTimeout = 23300;
            so.WorkSocket.ReceiveTimeout = 23300;

            // asynchronous connection
            so.WorkSocket.BeginConnect(_endPoint, new AsyncCallback(ConnectCallback), so);
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            StateObject so = ar.AsyncState as StateObject;
            bool retry = false;

            try
            {
                // Complete connection
                so.WorkSocket.EndConnect(ar);
                if (!so.WorkSocket.Connected)
                {
                    retry = true;
                }
            }
            catch (Exception e)
            {
                retry = true;
                Tracer.Log("Connection failed : " + e.Message, TagType.Chat);
            }
            finally
            {
                // Only the current state retries: Disconnect drops it, and a later ConnectToChat
                // (on resume) makes a new one, whose failures retry again.
                if (retry && so == _so)
                {
                    Tracer.Log("not Connected... retry after 10 seconds", TagType.Chat);
                    // One-shot timer: a period of -1 means it fires once after 10 s.
                    _retryTimer = new Timer(RetryTimerCallback, so, 10000, -1);
                }
            }

            if (!retry)
            {
                Tracer.Log("Connected", TagType.Chat);
                // First ping after 30 s, then every 30 s.
                _pingTimer = new Timer(PingTimerCallback, so, _pingTime, _pingTime);

                // Starts the read loop, which BeginRecieveCallback keeps going by calling
                // BeginReceive again.
                so.WorkSocket.BeginReceive(so.Buffer, 0, StateObject.BUFFER_SIZE, SocketFlags.None, new AsyncCallback(BeginRecieveCallback), so);

                lock (_locker)
                {
                    so.Messages.Add(new ServerMessage(ServerMessageType.connected));
                }
            }
        }

        private void RetryTimerCallback(object state)
        {
            Timer timer = _retryTimer;
            _retryTimer = null;
            if (timer != null)
                timer.Dispose();
            // Reuses the same state object, so it still equals _so and a further failure keeps
            // retrying.
            Connect(state as StateObject);
        }

        private void BeginRecieveCallback(IAsyncResult ar)
        {
            StateObject so = ar.AsyncState as StateObject;

            // A null socket means Reconnect has already torn this state down, so the old read loop
            // ends here.
            if (so.WorkSocket == null)
                return;

            if (!so.WorkSocket.Connected)
            {
                Reconnect(so);
                return;
            }

            int len = Encoding.UTF8.GetBytes(_pckgSeparator).Length;

            try
            {
                // Read data from the remote device.
                int bytesRead = so.WorkSocket.EndReceive(ar);
                if (bytesRead > 0)
                {
                    // Reads of up to 1024 bytes are collected until a full separator-terminated
                    // message is present, so messages split across reads are joined.
                    so.AddToLongtermBuffer(so.Buffer.Take(bytesRead));
                    int end = so.BufferedString.IndexOf(_pckgSeparator);
                    while (end >= 0)
                    {
                        var responseData = so.BufferedString.Substring(0, end);

                        Tracer.Log("Message: " + responseData, TagType.Chat);

                        ServerMessage message = JsonReader.Deserialize<ServerMessage>(responseData);

                        if (message.Type == ServerMessageType.pong)
                        {
                            Tracer.Log("pong message", TagType.Chat);
                            if (_pongTimer != null)
                            {
                                _pongTimer.Dispose();
                                _pongTimer = null;
                            }
                        }
                        else
                        {
                            lock (_locker)
                            {
                                so.Messages.Add(message);
                            }
                        }

                        // Trims by UTF-8 byte count, not character count. For example, bytes for
                        // {"a":1}#"#{"b" give end = 7, so 7 + 3 = 10 bytes are removed and {"b"
                        // waits for more data.
                        so.RemoveFromLongtermBuffer(Encoding.UTF8.GetBytes(responseData).Length + len);
                        end = so.BufferedString.IndexOf(_pckgSeparator);
                    }
                    so.WorkSocket.BeginReceive(so.Buffer, 0, StateObject.BUFFER_SIZE, SocketFlags.None, new AsyncCallback(BeginRecieveCallback), so);
                }
                else
                {
                    // A read of zero bytes means the server closed the connection.
                    Reconnect(so);
                }
            }
            catch (Exception e)
            {
                Tracer.LogError(e.GetType() + " " + e.Message, TagType.Chat);
                Reconnect(so);
            }
        }

        private void PingTimerCallback(object state)
        {
            // Skips this ping while an earlier one still awaits its pong. With pings at 30 s and
            // 60 s, a missing pong leads to Reconnect at 90 s.
            if (_pongTimer != null)
                return;

            SendMessageToServer(new ServerMessage(ServerMessageType.ping));

            _pongTimer = new Timer(PongTimerCallback, state, _pingPongTimeout, -1);
        }

        private void PongTimerCallback(object state)
        {
            _pongTimer.Dispose();
            _pongTimer = null;

            Reconnect(state as StateObject);
        }

        /// <summary>
        /// Queues a disconnected notice, drops the socket and keep-alive timers, then starts a new
        /// connect attempt on a fresh state.
        /// </summary>
        private void Reconnect(StateObject so)
        {
            Tracer.Log("try to reconnect", TagType.Chat);
            if (_closed)
            {
                Tracer.Log("socket was closed by user.", TagType.Chat);
                return;
            }

            lock (_locker)
            {
                _messages.Add(new ServerMessage(ServerMessageType.disconnected));
            }

            // Locking the state and checking it for null lets only one of several failing
            // callbacks close the socket and start a new connect.
            lock (so)
            {
                if (so.WorkSocket == null)
                {
                    Tracer.Log("no socket to reconnect", TagType.Chat);
                    return;
                }
                so.WorkSocket.Close();
                so.WorkSocket = null;
            }
            if (_pingTimer != null)
                _pingTimer.Dispose();
            _pingTimer = null;
            if (_pongTimer != null)
                _pongTimer.Dispose();
            _pongTimer = null;

            // A new state gets empty receive buffers but keeps the shared message list.
            _so = new StateObject() { Messages = so.Messages };
            Connect(_so);
        }

        private void SendBeginCallback(IAsyncResult ar)
        {
            StateObject so = ar.AsyncState as StateObject;

            try
            {
                so.WorkSocket.EndSend(ar);
            }
            catch (Exception e)
            {
                Tracer.LogError(e.GetType() + " " + e.Message, TagType.Chat);
                return;
            }

            Tracer.Log("Send done", TagType.Chat);
        }

        /// <summary>
        /// Per-connection state passed through every async callback: the socket, the read buffer
        /// and any bytes not yet parsed.
        /// </summary>
        private class StateObject
        {
            public Socket WorkSocket;
            public const int BUFFER_SIZE = 1024;
            public byte[] Buffer = new byte[BUFFER_SIZE];
            public List<ServerMessage> Messages;

            private List<byte> _longtermBuffer = new List<byte>();
            private string _bufferedString;
            public void AddToLongtermBuffer(IEnumerable<byte> bytes)
            {
                _longtermBuffer.AddRange(bytes);
                // Decodes the whole pending buffer again after each change, so BufferedString
                // always matches the bytes kept.
                _bufferedString = Encoding.UTF8.GetString(_longtermBuffer.ToArray());
            }
            public void RemoveFromLongtermBuffer(int lenght)
            {
                _longtermBuffer.RemoveRange(0, lenght);
                _bufferedString = Encoding.UTF8.GetString(_longtermBuffer.ToArray());
            }
            public string BufferedString
            {
                get
                {
                    return _bufferedString;
                }
            }
        }

        #endregion
    }
}
