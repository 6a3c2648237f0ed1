using Xunit;

namespace Otogi.Tests
{
    // Job 1, the start: from the entry scene Startup against the server stand-in on example/data, the game signs in,
    // sends the user's token with the requests after that, and reaches Title.
    [Collection("game")]
    public class StartTests
    {
        private readonly StartedGame game;

        public StartTests(StartedGame game) => this.game = game;

        [Fact]
        public void SignsInAndReachesTitle()
        {
            var requests = game.Printed;
            Assert.True(game.ReachedTitle, requests);
            var signIn = requests.IndexOf("POST /api/TORVATRA/auth");
            Assert.True(signIn >= 0, requests);
            Assert.Contains("GET /api/UUser/atom token=user-token-1001", requests.Substring(signIn));
        }
    }
}
