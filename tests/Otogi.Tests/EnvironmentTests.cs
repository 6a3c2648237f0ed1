using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // The environment: the URLs come from the configuration answer (asked of the code's fixed host, which
    // OTOGI_SERVER sends to the stand-in); the endpoint settings, fetched again every five minutes, spread the
    // requests over several backends by weight.
    [Collection("game")]
    public class EnvironmentTests
    {
        private readonly StartedGame game;

        public EnvironmentTests(StartedGame game) => this.game = game;

        [Fact]
        public void UrlsComeFromTheConfigurationAndBackendsAreChosenByWeight()
        {
            var environment = EnvironmentManager.Instance;
            Assert.Contains("POST /api/Configuration/Environment", game.Printed);
            Assert.Equal(("http://assets.example/assets", "ws://battle.example/battle", "http://master.example/master"),
                (environment.AssetUrl, environment.BattleServerEndpoint, environment.MasterDataUrl));
            Assert.Equal("http://backend.example", environment.GetApiBaseUrl());

            var endpoints = Path.Combine(game.Data, "api", "Configuration", "Endpoints.json");
            // Kept so the one-backend file can be put back.
            var single = File.ReadAllText(endpoints);
            File.WriteAllText(endpoints,
                "{ \"BackendUrls\": [\"http://backend.example\", \"http://backend-b.example\"], \"BackendWeights\": [3, 1] }");
            Player.Bind();
            // Five minutes of frames plus one, so the timed endpoint fetch comes due while the
            // two-backend file is in place.
            Player.RunFrames((int)(5 * 60 / Player.FrameTime) + 1);
            Assert.True(Player.RunUntil(() => environment.BackendUrls.Length == 2), game.Printed);
            File.WriteAllText(endpoints, single); // the next update returns to the one backend

            var chosen = Enumerable.Range(0, 400).Select(_ => environment.GetApiBaseUrl()).ToList();
            // Weights 3 and 1 give backend-b a quarter of the picks: about 100 of the 400.
            Assert.InRange(chosen.Count(url => url == "http://backend-b.example"), 97, 103);
        }
    }
}
