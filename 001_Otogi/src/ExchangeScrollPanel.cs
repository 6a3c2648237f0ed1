/*
 * Lists exchange items as clones of a template cell, shows the player's event currency stocks, and
 * exchanges one unit of an item through the events API when its cell is tapped. SettingContentData
 * must be called each time the panel opens. It first clears the previous cells and subscriptions,
 * so a second call replaces the list rather than adding to it. The caller's currency list is
 * shared state: a tap is allowed only while it covers every price. After a successful exchange its
 * stocks are reduced in place and the labels are redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// イベントの交換所(ダンジョンのマーケット) 交換品を並べ、イベント通貨の所持数を表示し、押すと一つ交換する
/// </summary>
public class ExchangeScrollPanel : MonoBehaviour
{
    //! 交換品のセル (ItemIcon, 名前と値段のText, Button)
    [SerializeField] private GameObject templateCellGO;
    //! 通貨の所持数 Currencyの順
    [SerializeField] private Text[] currencyLabels;
    [SerializeField] private Button closeButton;

    private readonly List<GameObject> cellGOList = new List<GameObject>();
    /// <summary>
    /// Holds the close-button and cell subscriptions together, so Clear can drop all of them at
    /// once.
    /// </summary>
    private readonly CompositeDisposable autoDisposable = new CompositeDisposable();

    public void SettingContentData(Action onClosed, List<EventExchangeItemViewModel> items, EventViewModel eventViewModel, List<UItemViewModel> currencies)
    {
        Clear();
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        // Clear disposes every subscription, including this one, so the close button is subscribed
        // again on each open; Take(1) lets one open end in a single close.
        closeButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ =>
        {
            Clear();
            gameObject.SetActive(false);
            onClosed?.Invoke();
        }).AddTo(autoDisposable);

        DrawCurrencies(currencies);
        foreach (var item in items.OrderBy(x => x.Order))
        {
            // Clones go under the template's parent and are tracked in cellGOList, while the
            // template itself is never added there, so Clear destroys only the clones.
            var cellGO = Instantiate(templateCellGO, templateCellGO.transform.parent, false);
            cellGO.GetComponentInChildren<ItemIcon>()?.SetItem(item.ItemType, item.ItemId);
            // The label shows the name, the quantity and one "currency name:price" pair per price,
            // joined by spaces, e.g. an item costing 100 of one currency and 5 of another gets two
            // pairs.
            cellGO.GetComponentInChildren<Text>().text = string.Format("{0}×{1}  {2}", item.ItemName, item.Quantity,
                string.Join(" ", item.Price.Select(p => string.Format("{0}:{1}", MasterDataManager.Instance.MItems[p.MItemId]?.Name, p.Price))));
            var selected = item;
            // A tap does nothing unless every price is covered by the summed stock of that
            // currency; the stock is deducted locally only after the exchange request returns.
            cellGO.GetComponent<Button>().OnClickAsObservableWithEffect()
                .Where(_ => selected.Price.All(p => Stock(currencies, p.MItemId) >= p.Price))
                .SelectMany(_ => OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().ExchangeItemAsync(eventViewModel.Id, selected.Id, 1).ToObservable())
                .ObserveOnMainThread()
                .Subscribe(_ =>
                {
                    foreach (var price in selected.Price)
                    {
                        var currency = currencies.FirstOrDefault(c => c.MItemId == price.MItemId);
                        currency.Stock -= price.Price;
                    }
                    DrawCurrencies(currencies);
                })
                .AddTo(autoDisposable);
            cellGO.SetActive(true);
            cellGOList.Add(cellGO);
        }
    }

    private static int Stock(List<UItemViewModel> currencies, int mItemId)
    {
        // A currency the player does not hold sums to 0, so any positive price for it blocks the
        // tap.
        return currencies.Where(c => c.MItemId == mItemId).Sum(c => c.Stock);
    }

    private void DrawCurrencies(List<UItemViewModel> currencies)
    {
        // Labels pair with currencies by index; labels past the end of the list are blanked, and
        // currencies past the last label are not shown.
        for (int i = 0; i < currencyLabels.Length; i++)
        {
            currencyLabels[i].text = i < currencies.Count ? currencies[i].Stock.ToString() : string.Empty;
        }
    }

    private void Clear()
    {
        autoDisposable.Clear();
        foreach (var cellGO in cellGOList)
        {
            Destroy(cellGO);
        }
        cellGOList.Clear();
    }
}
