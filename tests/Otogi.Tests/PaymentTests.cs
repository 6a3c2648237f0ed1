/*
 * Drives one purchase through the SDK wrapper against answers written into the game's data folder.
 * The register endpoint answers ok and the payment file supplies the payment id. The result
 * observable must end Cancelled, with the register request and that id printed and no finalize
 * request.
 */
using Otogi.TorvatraIntegration;
using UniRx;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // A payment is registered with the server and the billing stand-in's payment view cancels it; nothing pays.
    [Collection("game")]
    public class PaymentTests
    {
        private readonly StartedGame game;

        public PaymentTests(StartedGame game) => this.game = game;

        [Fact]
        public void RegistersThePaymentAndIsCancelled()
        {
            Directory.CreateDirectory(Path.Combine(game.Data, "api", "UPayments"));
            File.WriteAllText(Path.Combine(game.Data, "api", "UPayments", "register.POST.json"), "{\"response_code\": \"ok\"}");
            File.WriteAllText(Path.Combine(game.Data, "johren", "payment.json"), "{\"entry\": [{\"paymentId\": \"pay-1\"}]}");
            MakePaymentResult? result = null;
            new TorvatraAndroidSdk().MakePayment(new PaymentRequest { ItemId = 5, ItemName = "Gem x10", Price = 100 })
                .Subscribe(r => result = r);
            // The printed request log becomes the failure message if no result arrives within the
            // 10-second limit.
            Assert.True(Player.RunUntil(() => result != null, 10), game.Printed);
            Assert.Equal(MakePaymentResult.Cancelled, result);
            Assert.Contains("POST /api/UPayments/register", game.Printed);
            Assert.Contains("\"PaymentId\":\"pay-1\"", game.Printed);
            Assert.DoesNotContain("POST /api/UPayments/finalize", game.Printed);
        }
    }
}
