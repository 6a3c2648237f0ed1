using Xunit;

namespace Otogi.Tests
{
    // The start: from the entry scene Startup against the server stand-in on example/data, the game signs in,
    // sends the user's token with the requests after that, shows its logos and reaches Title.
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
            // The token is checked only after the sign-in, since the requests after it are the
            // ones that carry it.
            var signIn = requests.IndexOf("POST /api/TORVATRA/auth");
            Assert.True(signIn >= 0, requests);
            Assert.Contains("GET /api/UUser/atom token=user-token-1001", requests.Substring(signIn));
            Assert.Equal(new[] { "adultLogo1", "adultLogo2" }, game.Logos); // Startup's logos (the app id unused1 is an adult one)
        }
    }
}
