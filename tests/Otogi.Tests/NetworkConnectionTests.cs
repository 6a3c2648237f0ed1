/*
 * Checks how NetworkConnectionManager reacts to statuses and headers written into the data folder,
 * one Forced file pair per case, and how it retries a connection on a port where nothing listens.
 * For each forced case the test waits for a dialog, checks its message, taps OK, and waits for
 * Title to load again and for its fade to end. Title loads are counted through
 * SceneManager.sceneLoaded. The OTOGI_SERVER variable, the server asset version and the load
 * handler are put back in finally blocks, because the game is shared by the whole collection.
 */
using System.Net;
using System.Net.Sockets;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // Answers that force the game back to Title (NetworkConnectionManager shows its message, then Title loads
    // again), and a failed connection that is retried until it gets through.
    [Collection("game")]
    public class NetworkConnectionTests
    {
        private readonly StartedGame game;

        public NetworkConnectionTests(StartedGame game) => this.game = game;

        [Fact]
        public void ForcedAnswersShowTheirMessageAndReturnToTitle()
        {
            Assert.True(game.ReachedTitle, game.Printed);
            var network = NetworkConnectionManager.Instance;
            var serverAssets = GlobalDataManager.Instance.ServerAssetBundleVersion;
            // Each case pairs a status text with the message its dialog must show. The first line
            // of the status text is the status and the later lines are headers. The asset version
            // header is one above the local version, and the Date header is one day ahead of now
            // in RFC 1123 form.
            var cases = new[]
            {
                // first: the start enabled the asset version check, a forced return disables it
                ($"200\nX-OtogiSp-AssetsVersion: {GlobalDataManager.Instance.LocalAssetBundleVersion + 1}", "有新的更新檔。將回到標題畫面。"),
                ("401", "有別的裝置登入，將回到標題畫面。"),
                ("503", "目前維護中。"),
                ("500", "發生錯誤。將回到標題畫面。"),
                ("200\nX-OtogiSp-ClientVersion: 2", "有新版本。\n請前往DMM GAMES商店更新。"),
                ($"200\nDate: {DateTimeOffset.UtcNow.AddDays(1):R}", "日期已變更。"),
            };
            var titleLoads = 0;
            // Counts each load of a scene named Title; a case passes only once the count rises
            // above the value it had before the request.
            Action<Scene, LoadSceneMode> loaded = (scene, _) => titleLoads += scene.name == "Title" ? 1 : 0;
            SceneManager.sceneLoaded += loaded;
            try
            {
                for (var i = 0; i < cases.Length; i++)
                {
                    var (status, message) = cases[i];
                    // Each case gets its own path, Forced0 to Forced5, with an empty JSON object
                    // as its body and its status file beside it.
                    File.WriteAllText(Path.Combine(game.Data, "api", $"Forced{i}.json"), "{}");
                    File.WriteAllText(Path.Combine(game.Data, "api", $"Forced{i}.status"), status);
                    var loads = titleLoads;
                    var since = Player.Time;
                    // Subscribed with no handler, because the outcome is read from the dialog and
                    // the scene loads rather than from the reports.
                    network.MakeRequest($"{game.Url}/api/Forced{i}").Subscribe();

                    Assert.True(Player.RunUntil(() => Dialog() != null, 10), $"{status}: no dialog\n{game.Printed}");
                    Assert.Equal(message, Dialog().transform.Find("messageLabel").GetComponent<Text>().text);
                    Pointer.Tap(Dialog().transform.Find("okButton").gameObject);
                    // A Title load counted after the request, together with Title being the active
                    // scene, shows that the forced return happened.
                    Assert.True(Player.RunUntil(() => titleLoads > loads && SceneManager.GetActiveScene().name == "Title", 20), status);
                    Assert.True(Player.RunUntil(() => !UnityEngine.Object.FindObjectOfType<FadePanel>(), 5), $"{status}: the fade stays"); // Title's start fades it in
                    Player.RunUntil(() => Player.Time > since + 11, 20); // one forced return per 10 seconds
                }

                // the client's own version (clientVersionAsset, 1) is not newer than itself
                File.WriteAllText(Path.Combine(game.Data, "api", "Forced.status"), "200\nX-OtogiSp-ClientVersion: 1");
                var done = false;
                // done is set by the Done report, and after 60 more frames no dialog may be
                // present, because version 1 is not newer than the client.
                network.MakeRequest($"{game.Url}/api/Forced").Subscribe(r => done |= r.type == ReportTypes.Done);
                Assert.True(Player.RunUntil(() => done, 10));
                Player.RunFrames(60);
                Assert.Null(Dialog());
            }
            finally
            {
                SceneManager.sceneLoaded -= loaded;
                GlobalDataManager.Instance.ServerAssetBundleVersion = serverAssets;
            }
        }

        // A request started from another's answer goes out and is answered, and the frame loop logs no error.
        [Fact]
        public void RequestStartedFromAnAnswerGetsThrough()
        {
            Assert.True(game.ReachedTitle, game.Printed);
            var network = NetworkConnectionManager.Instance;
            // ExceptionsLoggedDuring runs the whole exchange and returns the exceptions logged
            // meanwhile, which must be none.
            Assert.Empty(Screen.ExceptionsLoggedDuring(() =>
            {
                var done = false;
                network.MakeRequest($"{game.Url}/api/UUser/atom").Subscribe(r =>
                {
                    // The second request is started inside the first one's Done handler, and only
                    // the second one's Done report sets done.
                    if (r.type == ReportTypes.Done)
                        network.MakeRequest($"{game.Url}/api/UUser/atom").Subscribe(s => done |= s.type == ReportTypes.Done);
                });
                Assert.True(Player.RunUntil(() => done, 10));
            }));
        }

        /// <summary>
        /// Either dialog type counts; the cast gives both operands of ?? the type Dialog, and the
        /// result is null when neither dialog is in the scene.
        /// </summary>
        private static Dialog Dialog() => (Dialog)UnityEngine.Object.FindObjectOfType<OKDialog>() ?? UnityEngine.Object.FindObjectOfType<NewVersionDialog>();

        [Fact]
        public void FailedConnectionIsRetriedUntilItGetsThrough()
        {
            Assert.True(game.ReachedTitle, game.Printed);
            // Port 0 lets the system pick a free port; reading that port and stopping the listener
            // leaves a port that was unused at that moment.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop(); // nothing listens there now: the first connection fails (OTOGI_SERVER sends every host there)

            var server = Environment.GetEnvironmentVariable("OTOGI_SERVER");
            Environment.SetEnvironmentVariable("OTOGI_SERVER", $"http://127.0.0.1:{port}");
            try
            {
                // Runs inside try so the variable is restored even when an assertion fails.
                Retried(port);
            }
            finally
            {
                Environment.SetEnvironmentVariable("OTOGI_SERVER", server);
            }
        }

        private void Retried(int port)
        {
            var reports = new List<ReportTypes>();
            string answer = null;
            NetworkConnectionManager.Instance.MakeRequest($"http://127.0.0.1:{port}/api/UUser/atom")
                .Subscribe(r =>
                {
                    reports.Add(r.type);
                    if (r.type == ReportTypes.Done) answer = r.request.Response.DataAsText;
                });
            // A Retry report shows that the failed connection is being tried again; on failure,
            // the reports seen so far are printed.
            Assert.True(Player.RunUntil(() => reports.Contains(ReportTypes.Retry), 10), string.Join(",", reports));

            // A server started late on the same port answers the retry, and using stops it when
            // the method returns.
            using var late = Otogi.ServerStandIn.ServerStandIn.Start(port, game.Data, TextWriter.Null);
            Assert.True(Player.RunUntil(() => answer != null, 20), string.Join(",", reports));
            // The answer must equal the text of atom.json in the data folder, the file that the
            // late server answers with.
            Assert.Equal(File.ReadAllText(Path.Combine(game.Data, "api", "UUser", "atom.json")), answer);
        }
    }
}
