/*
 * Wraps a BestHTTP WebSocket for battle traffic. Outbound packets are joined into one binary frame
 * per Send. Each incoming binary frame is split into InboundPackets by a PacketStreamReader and
 * handed to OnDataReceived as one array. Callers set the callback properties and then call
 * Connect; OnConnected fires when the socket opens. Closes and errors both end in OnDisconnected,
 * errors always with an Empty status, and a close started through Disconnect also reports Empty
 * rather than the code the socket returns.
 */
using System;
using System.Linq;
using BestHTTP.WebSocket;
using UnityEngine;

namespace Lanvinex.BattleEngine.Network {
    public class BattleWebsocketHandler {
        public delegate void OnDataReceivedHandler(InboundPacket[] packets);
        public delegate void OnDisconnectedHandler(WebSocketCloseStatus closeStatus, string message);

        /// <summary>
        /// Starting capacity only; Send grows sendBuffer when a batch is larger and keeps the grown
        /// array for later calls.
        /// </summary>
        private const int SendBufferSize = 1024;

        private WebSocket socket;
        private byte[] sendBuffer;
        private PacketStreamReader streamReader;
        /// <summary>
        /// Set by Disconnect and cleared by the next HandleOnClosed, so only the close that follows
        /// a local Disconnect is reported with Empty status.
        /// </summary>
        private bool fakeStatus;

        public Action OnConnected { get; set; }

        public OnDataReceivedHandler OnDataReceived { get; set; }

        public OnDisconnectedHandler OnDisconnected { get; set; }

        public BattleWebsocketHandler(Uri uri) {
            this.sendBuffer = new byte[SendBufferSize];
            this.streamReader = new PacketStreamReader();

            this.socket = new WebSocket(uri);
            this.socket.OnOpen = this.HandleOnOpen;
            this.socket.OnBinary = this.HandleOnMessage;
            this.socket.OnClosed = this.HandleOnClosed;
            this.socket.OnError = this.HandleOnError;
        }

        public void Connect() {
            this.socket.Open();
        }

        public void Disconnect() {
            this.fakeStatus = true; //HACK: Hard to find reason why websocket result value is not OK
            this.socket.Close();
        }

        /// <summary>
        /// Copies every packet's bytes back to back into the shared buffer and sends just the first
        /// length bytes as one frame, so the receiver sees the packets in array order.
        /// </summary>
        public void Send(OutboundPacket[] packets) {
            int length = 0;

            foreach (var packet in packets) {
                var packetBuffer = packet.GetBuffer();
                if (length + packetBuffer.Length > this.sendBuffer.Length) {
                    // Grows to double the size or to the exact size needed, whichever is larger:
                    // with 1024 bytes, 1000 used and a 100-byte packet, the buffer becomes
                    // max(2048, 1100) = 2048.
                    Array.Resize(ref this.sendBuffer, Math.Max(this.sendBuffer.Length * 2, length + packetBuffer.Length));
                }
                Buffer.BlockCopy(packetBuffer, 0, this.sendBuffer, length, packetBuffer.Length);
                length += packetBuffer.Length;
            }

            this.socket.Send(this.sendBuffer, 0, (ulong)length);
        }

        private void HandleOnOpen(WebSocket webSocket) {
            this.OnConnected();
        }

        private void HandleOnMessage(WebSocket webSocket, byte[] data) {
            var packets = this.ReadPackets(data);
            this.OnDataReceived(packets);
        }

        private InboundPacket[] ReadPackets(byte[] data) {
            return this.streamReader.ReadPackets(new ArraySegment<byte>(data)).ToArray();
        }

        /// <summary>
        /// The fakeStatus branch resets the flag before reporting, so a later server-side close
        /// reports its real code again.
        /// </summary>
        private void HandleOnClosed(WebSocket webSocket, UInt16 code, string message) {
            if (this.fakeStatus) {
                this.fakeStatus = false;
                this.OnDisconnected(WebSocketCloseStatus.Empty, message);
                return;
            }

            this.OnDisconnected((WebSocketCloseStatus)code, message);
        }

        private void HandleOnError(WebSocket webSocket, System.Exception ex) {
            Debug.LogWarning(string.Format("Websocket error {0} {1}", ex.GetType(), ex.Message));

            if (ex is System.IO.IOException) {
                this.OnDisconnected(WebSocketCloseStatus.Empty, ex.Message);
                return;
            }

            this.OnDisconnected(WebSocketCloseStatus.Empty, ex.Message);
        }
    }
}
