/*
 * Gacha panel that swaps items for rewards. It adds one button per exchange instead of one per
 * detail, in exchange order. Each button confirms the swap, calls the exchange API and passes the
 * result to the base ShowResult.
 */
using System;
using System.Linq;
using Albevio.ApiClients;
using Otogi.ApiClients;
using UniRx;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// 交換屋さんの詳細パネル 必要なアイテムと引き換える
    /// </summary>
    public class ExchangeGachaPanel : GachaPanelBase
    {
        protected override IObservable<Unit> ShowButtons()
        {
            return buttonsPanel.ShowExchangeGachaButtons();
        }

        protected override void AddButtons(GachaInfoViewModel info)
        {
            foreach (var exchange in info.GachaExchanges.OrderBy(e => e.Order))
            {
                var price = $"{MasterDataManager.Instance.MItems[exchange.RequiredItemId].Name}×{exchange.RequiredItemCount}";
                // The label adds the owned stock after the price, and the button is enabled only
                // when the exchange is allowed. This chain is tied to the panel itself, so an
                // exchange in flight is not dropped when the panel closes.
                AddButton(exchange.Order, $"{price} (持有{exchange.RequiredItemStock})", exchange.CanExchange, () =>
                    Dialog.ShowYesNo("確認", $"要用{price}交換嗎？")
                        .Where(yes => yes)
                        .SelectMany(_ => OtogiApiClientCreator.Instance.GetApiClient<UGachasClient>()
                            .DoExchangeAsync(info.Id, exchange.Id).ToObservable().ObserveOnMainThread())
                        .Subscribe(response => ShowResult(response.Result))
                        .AddTo(this));
            }
        }
    }
}
