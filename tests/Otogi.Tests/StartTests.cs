using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // Job 1, the start: from the entry scene Startup against the server stand-in on example/data, the game signs in,
    // sends the user's token with the requests after that, and reaches Title.
    public class StartTests
    {
        [Fact]
        public void SignsInAndReachesTitle()
        {
            var data = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(data, "example", "data"))) data = Path.GetDirectoryName(data);
            var log = new StringWriter();
            using var server = Otogi.ServerStandIn.ServerStandIn.Start(0, Path.Combine(data, "example", "data"), log);
            Environment.SetEnvironmentVariable("OTOGI_SERVER", server.Url);

            Player.Bind();
            SceneManager.LoadScene("Startup");
            Player.RunFrame();
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 60), log.ToString());

            var requests = log.ToString();
            var signIn = requests.IndexOf("POST /api/TORVATRA/auth");
            Assert.True(signIn >= 0, requests);
            Assert.Contains("GET /api/UUser/atom token=user-token-1001", requests.Substring(signIn));
        }
    }
}
