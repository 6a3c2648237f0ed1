/*
 * Gem purchase dialog. DialogAwake wires the close button and loads the configured market's
 * products, then builds one button per gem product. A button click starts a payment through the
 * SDK and shows a message with the result. The caller's callback runs after the dialog closes.
 */
using System;
using System.Linq;
using Otogi.ApiClients;
using Otogi.TorvatraIntegration;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// ジェムの購入 ジェムのマーケットの商品を並べ、押した商品の支払いをSDKの支払い画面で行う 閉じたら呼び出し元が所持数を読み直す
    /// </summary>
    public class GemShopDialog : Dialog
    {
        public new class Arguments : Dialog.Arguments
        {
            //! 閉じたとき
            public Action Callback;

            public Arguments(Action callback)
            {
                Callback = callback;
            }
        }

        [SerializeField] private RespondToLayoutElement list;
        [SerializeField] private Button closeButton;
        //! ジェムを売るマーケット (プレハブで設定)
        [SerializeField] private int marketId;

        protected override void DialogAwake(Dialog.Arguments args)
        {
            var arguments = (Arguments)args;
            // Take(1) makes the close handler run once. Close runs first and the optional callback
            // after it.
            closeButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ =>
            {
                Close();
                arguments.Callback?.Invoke();
            }).AddTo(this);
            OtogiApiClientCreator.Instance.GetApiClient<MarketClient>().GetMarketItemsAsync(marketId).ToObservable().ObserveOnMainThread()
                .Subscribe(response => list.Setting(response.Result.Where(p => p.ItemType == ItemType.Gem).ToArray(), (product, obj) =>
                {
                    // Labels each cell with its quantity and money price, for example "100 Gem /
                    // 120".
                    obj.GetComponentInChildren<Text>().text = $"{product.Quantity} Gem / {product.MoneyPrice}";
                    var button = obj.GetComponent<Button>();
                    // Products that are not buyable stay visible but cannot be pressed.
                    button.interactable = product.Buyable;
                    button.OnClickAsObservableWithEffect().Subscribe(_ => Buy(product)).AddTo(this);
                })).AddTo(this);
        }

        private void Buy(ProductViewModel product)
        {
            // Sends the product id and price to the SDK's payment screen.
            EnvironmentManager.Instance.TorvatraSdk.MakePayment(new PaymentRequest
            {
                ItemId = product.Id,
                ItemName = $"{product.Quantity} Gem",
                ItemDescription = string.Empty,
                Price = product.MoneyPrice,
            }).Subscribe(result => Dialog.ShowOk(result == MakePaymentResult.Success ? "購買完成。" : "已取消購買。")).AddTo(this);
        }
    }
}
