/*
 * Runs a websocket session with the battle server and exposes delegates for connection,
 * disconnection and received packets. Connect creates a BattleWebsocketHandler and watches
 * Connection_State packets. On AwaitingAuthentication it sends the access token, and on
 * Authenticated it completes the returned observable. Every received batch, state packets
 * included, is then passed on to OnDataReceived. Send and Disconnect use the handler that exists
 * only after the observable from Connect has been subscribed.
 */
using System;
using Lanvinex.BattleEngine.Models;
using UniRx;
using UnityEngine;

namespace Lanvinex.BattleEngine.Network {
    /*
    Responsible for managing connection to battle server.
    Sets up and holds multicast delegates for user to subscribe to. 
    */
    public class Connection {
        public delegate void OnDataReceivedHandler(InboundPacket[] packets);
        public delegate void OnDisconnectedHandler(WebSocketCloseStatus closeStatus, string message);

        private BattleWebsocketHandler websocketHandler;
        private Uri battleServerEndpoint;
        /// <summary>
        /// Kept by Connect so Reconnect can authenticate again.
        /// </summary>
        private string token;

        public Action OnConnected { get; set; }
        public OnDataReceivedHandler OnDataReceived { get; set; }
        public OnDisconnectedHandler OnDisconnected { get; set; }

        /// <summary>
        /// Parses the endpoint at once, so a malformed string throws UriFormatException here.
        /// </summary>
        public Connection(string serverEndpoint) {
            this.battleServerEndpoint = new Uri(serverEndpoint);
        }

        /// <summary>
        /// The token is stored right away, but nothing connects until the observable is subscribed.
        /// Each subscription builds a new handler that replaces the previous one, and disposing the
        /// subscription does nothing because it returns Disposable.Empty.
        /// </summary>
        public IObservable<Unit> Connect(string accessToken) {
            this.token = accessToken;
            Debug.Log(string.Format("Connecting to {0}", this.battleServerEndpoint));
            return Observable.Create<Unit>((observer)=>{
                this.websocketHandler = new BattleWebsocketHandler(this.battleServerEndpoint);
                this.websocketHandler.OnConnected = ConnectedHandler;
                this.websocketHandler.OnDisconnected = DisconnectedHandler;
                this.websocketHandler.OnDataReceived = (packets)=>{
                    foreach(var packet in packets){
                        if(packet.PacketType != InboundPacketTypes.Connection_State){
                            continue;
                        }
                        // After the state byte is read, the packet is reset so it can be handed on
                        // to OnDataReceived below.
                        var state = (ConnectionStates)packet.ReadByte();
                        packet.Reset();
                        // States other than these two are ignored. Authenticated emits a single
                        // Unit and then completes the observable.
                        switch (state)
                        {
                            case ConnectionStates.AwaitingAuthentication:
                                SendToken(accessToken);
                                break;
                            case ConnectionStates.Authenticated:
                                observer.OnNext(Unit.Default);
                                observer.OnCompleted();
                                break;
                        }
                    }
                    DataReceivedHandler(packets);
                };
                this.websocketHandler.Connect();
                return Disposable.Empty;
            });
        }

        /// <summary>
        /// Without a stored token it returns false at once. Otherwise it yields true when the new
        /// connection completes authentication.
        /// </summary>
        public IObservable<bool> Reconnect() {
            if (string.IsNullOrEmpty(this.token)) {
                return Observable.Return(false);
            }

            return this.Connect(this.token)
                .Select((_)=>true);
        }

        public void Disconnect() {
            this.websocketHandler.Disconnect();
        }

        public void Send(OutboundPacket[] packets) {
            this.websocketHandler.Send(packets);
        }

        /// <summary>
        /// The packet has room for 240 bytes after the type byte. The string write uses 4 of them
        /// for the length, leaving 236 bytes of UTF-8, and a longer token makes the copy throw.
        /// </summary>
        private void SendToken(string accessToken) {
            var packet = new OutboundPacket(OutboundPacketTypes.Client_Credentials, 240);
            packet.Write(accessToken);
            Send(new []{ packet });
        }

        private void ConnectedHandler() {
            if (OnConnected != null) {
                OnConnected();
            }
        }

        private void DisconnectedHandler(WebSocketCloseStatus closeStatus, string message) {
            this.OnDisconnected(closeStatus, message);
        }

        /// <summary>
        /// Skips the callback when no listener is set.
        /// </summary>
        private void DataReceivedHandler(InboundPacket[] packets) {
            if (this.OnDataReceived != null) {
                this.OnDataReceived(packets);
            }
        }
    }
}
