// Stand-in for BestHTTP's WebSocket (not the real library): a client WebSocket over System.Net.WebSockets
// (to OTOGI_SERVER when set); its events run on the main loop.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.StandIn;

namespace BestHTTP.WebSocket
{
    public class WebSocket
    {
        private readonly ClientWebSocket socket = new ClientWebSocket();
        private readonly object sendLock = new object();
        private Task sending = Task.CompletedTask;

        public WebSocket(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
        public Action<WebSocket> OnOpen { get; set; }
        public Action<WebSocket, string> OnMessage { get; set; }
        public Action<WebSocket, byte[]> OnBinary { get; set; }
        public Action<WebSocket, ushort, string> OnClosed { get; set; }
        public Action<WebSocket, Exception> OnError { get; set; }

        public void Open() => _ = Receive();

        public void Send(string message) => Enqueue(Encoding.UTF8.GetBytes(message), WebSocketMessageType.Text);

        public void Send(byte[] buffer, ulong offset, ulong count) =>
            Enqueue(new ArraySegment<byte>(buffer, (int)offset, (int)count).ToArray(), WebSocketMessageType.Binary);

        public void Close() => Then(() => socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "Bye!", CancellationToken.None));

        private void Enqueue(byte[] data, WebSocketMessageType type) =>
            Then(() => socket.SendAsync(data, type, true, CancellationToken.None));

        // Sends go out one after another, in the order the game made them.
        private void Then(Func<Task> send)
        {
            lock (sendLock)
            {
                sending = sending.ContinueWith(async _ =>
                {
                    try { await send().ConfigureAwait(false); }
                    catch (Exception e) { Player.Post(() => OnError?.Invoke(this, e)); }
                }).Unwrap();
            }
        }

        private async Task Receive()
        {
            try
            {
                await socket.ConnectAsync(ServerRedirect.Apply(Uri), CancellationToken.None).ConfigureAwait(false);
                Player.Post(() => OnOpen?.Invoke(this));
                var buffer = new byte[16 * 1024];
                var message = new MemoryStream();
                while (true)
                {
                    var part = await socket.ReceiveAsync(buffer, CancellationToken.None).ConfigureAwait(false);
                    if (part.MessageType == WebSocketMessageType.Close)
                    {
                        if (socket.State == WebSocketState.CloseReceived)
                            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None).ConfigureAwait(false);
                        var code = (ushort)(part.CloseStatus ?? WebSocketCloseStatus.Empty);
                        var reason = part.CloseStatusDescription;
                        Player.Post(() => OnClosed?.Invoke(this, code, reason));
                        return;
                    }
                    message.Write(buffer, 0, part.Count);
                    if (!part.EndOfMessage) continue;
                    var data = message.ToArray();
                    message.SetLength(0);
                    if (part.MessageType == WebSocketMessageType.Text)
                        Player.Post(() => OnMessage?.Invoke(this, Encoding.UTF8.GetString(data)));
                    else
                        Player.Post(() => OnBinary?.Invoke(this, data));
                }
            }
            catch (Exception e)
            {
                Player.Post(() => OnError?.Invoke(this, e));
            }
        }
    }
}
