/*
 * Runs BattleEngineFacade against BattleSocket on a loopback port and checks authentication, the
 * battle start, a sent skill and a reconnect. The constructor picks a free port and starts an
 * HttpListener whose accept loop hands each WebSocket to BattleSocket and records the lines it
 * prints. It also writes the frame script. The test reads those lines through Printed, and Dispose
 * stops the listener and removes the folder.
 */
using System.Net;
using System.Net.Sockets;
using Lanvinex.BattleEngine;
using Lanvinex.BattleEngine.Models;
using Otogi.ServerStandIn;
using UniRx;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // The battle engine client against the battle server stand-in (BattleSocket), hosted here on a loopback port.
    public class BattleEngineTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dir = Directory.CreateTempSubdirectory("otogi-battle").FullName;
        /// <summary>
        /// Kept so the test can abort the first connection's response and make the socket drop.
        /// </summary>
        private readonly List<HttpListenerContext> connections = new List<HttpListenerContext>();
        /// <summary>
        /// Filled from the socket tasks' threads, so every read and write takes the lock.
        /// </summary>
        private readonly List<string> printed = new List<string>();
        private readonly string endpoint;

        public BattleEngineTests()
        {
            // Binding to port 0 lets the system pick a free port. The probe is stopped at once so
            // the HttpListener can take the same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            endpoint = $"ws://127.0.0.1:{port}/battle";
            // Set to this listener's base address for the run; Dispose clears it.
            Environment.SetEnvironmentVariable("OTOGI_SERVER", $"http://127.0.0.1:{port}");
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    lock (connections) connections.Add(context);
                    // Not awaited, so the loop goes back to accepting at once and a reconnect gets
                    // its own BattleSocket.
                    _ = BattleSocket.Run((await context.AcceptWebSocketAsync(null)).WebSocket, dir, line => { lock (printed) printed.Add(line); });
                }
            });
            Directory.CreateDirectory(Path.Combine(dir, "battle"));
            // Played after the client's Start. It carries the two waves and the 90000 that the
            // wave and time assertions expect.
            File.WriteAllText(Path.Combine(dir, "battle", "1-start.txt"), """
                after Start
                packet Battle_Event
                byte 2      # EventTypes.BeforeBattleStart
                int 2       # two waves: number, has boss
                int 1
                bool false
                int 2
                bool true
                packet State_LogicViewUpdate
                int 1       # TimeBattleTimeLeftMilliseconds, a nullable int
                byte 1
                int 90000
                """);
        }

        private int Printed(string text)
        {
            // Counts lines that contain the text, not occurrences within a line.
            lock (printed) return printed.Count(line => line.Contains(text));
        }

        [Fact]
        public void LoadsStartsPlaysAndReconnects()
        {
            var engine = new BattleEngineFacade(endpoint, false, false);
            var states = new List<ConnectionStates>();
            WaveView[] waves = null;
            var loaded = false;
            bool? reconnected = null;
            engine.Events.ConnectionStateChanged += (_, e) => states.Add(e.State);
            engine.Events.BeforeBattleStart += (_, e) => waves = e.WavesInfo;
            engine.Events.ConnectionDropped += (_, _) => engine.Reconnect().Subscribe(ok => reconnected = ok);

            engine.LoadBattle("token-1").Subscribe(_ => loaded = true);
            // PrepareForStart is printed once per load, so a count of two later shows the
            // reconnect loaded again.
            Assert.True(Player.RunUntil(() => loaded && Printed("PrepareForStart(1)") == 1));
            Assert.Equal(1, Printed("Client_Credentials(1) token=token-1"));
            Assert.Equal(new[] { ConnectionStates.AwaitingAuthentication, ConnectionStates.Authenticated }, states);

            engine.Start();
            Assert.True(Player.RunUntil(() => waves != null));
            Assert.Equal(1, Printed("Battle_ControlCommand(2) Start(2)"));
            Assert.Equal(new[] { (1, false), (2, true) }, waves.Select(w => (w.WaveNumber, w.HasBoss)));
            Assert.Equal(90000, engine.Api.Time.BattleTimeLeft);

            engine.Api.Action.UseSkill(5, 1, 7);
            // The 5, 1 and 7 passed appear in the payload as four-byte big-endian values.
            Assert.True(Player.RunUntil(() => Printed("UseSkill(7) 00-00-00-05-00-00-00-01-01-00-00-00-07") == 1));

            // Aborting the first response cuts the WebSocket, which raises ConnectionDropped and
            // so the Reconnect subscribed above.
            lock (connections) connections[0].Response.Abort();
            Assert.True(Player.RunUntil(() => reconnected == true && Printed("PrepareForStart(1)") == 2));
            Assert.Equal(2, Printed("token=token-1"));
        }

        public void Dispose()
        {
            listener.Stop();
            Environment.SetEnvironmentVariable("OTOGI_SERVER", null);
            Directory.Delete(dir, true);
        }
    }
}
