using Otogi.ApiClients;
using UniRx;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // Server calls: generated clients from OtogiApiClientCreator go through NetworkConnectionManager to the
    // server stand-in with the user's token and return the models parsed from its answer; two overlapping calls
    // raise OnBeginRequest and OnAllRequestFinished once each.
    [Collection("game")]
    public class ServerCallTests
    {
        private readonly StartedGame game;

        public ServerCallTests(StartedGame game) => this.game = game;

        [Fact]
        public async Task OverlappingCallsReachTheServerWithTheTokenAndParseTheAnswers()
        {
            File.WriteAllText(Path.Combine(game.Data, "api", "UItems.json"),
                "[{\"Id\":7,\"UUserId\":1001,\"MItemId\":3,\"Stock\":5,\"OverallStock\":9}]");
            // The POST's answer file is named after its path and method, inside a folder for the
            // controller.
            Directory.CreateDirectory(Path.Combine(game.Data, "api", "UGiftBox"));
            File.WriteAllText(Path.Combine(game.Data, "api", "UGiftBox", "BundleSale.POST.json"), "true");
            Player.Bind();
            var creator = OtogiApiClientCreator.Instance;
            int begun = 0, finished = 0;
            // The using declarations dispose both subscriptions when the test ends.
            using var onBegin = creator.OnBeginRequest.Subscribe(_ => begun++);
            using var onFinish = creator.OnAllRequestFinished.Subscribe(_ => finished++);

            var items = creator.GetApiClient<UItemsClient>().GetUItemsAsync(true);
            var sale = creator.GetApiClient<UGiftBoxesClient>().PostBundleSaleCategoryAsync(new long[] { 11, 12 });
            Assert.True(Player.RunUntil(() => items.IsCompleted && sale.IsCompleted), game.Printed);

            var item = Assert.Single((await items).Result);
            Assert.Equal((7, 3, 5), (item.Id, item.MItemId, item.Stock));
            Assert.True((await sale).Result);
            // One begin and one finish for two calls shows the overlapping pair is counted as a
            // single batch.
            Assert.Equal((1, 1), (begun, finished));
            // excludeHidden=True comes from the true passed to GetUItemsAsync, and the token is
            // user 1001's.
            Assert.Contains("GET /api/UItems?excludeHidden=True token=user-token-1001", game.Printed);
            // The \r removal keeps the match independent of line endings; the body is the long
            // array sent as JSON.
            Assert.Contains("POST /api/UGiftBox/BundleSale token=user-token-1001\n[11,12]", game.Printed.Replace("\r", ""));
        }
    }
}
