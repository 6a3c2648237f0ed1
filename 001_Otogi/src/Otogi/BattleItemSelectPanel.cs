/*
 * Lets the player pick up to four items and one food for a party before a sortie. Show copies the
 * party's current equipment into the slots, loads the user's items and foods, and builds one cell
 * per stocked entry. Pressing a cell fills a slot and pressing a slot empties it; each change
 * redraws the slots. Decide saves the item slots, then sets or removes the food, and only after
 * both requests succeed hands the selection to the caller and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 出撃前にパーティへ持ちこむアイテム(4枠)と料理(1枠)を選ぶパネル 決定でサーバーに保存して呼び出し元へ返す
    /// </summary>
    public class BattleItemSelectPanel : MonoBehaviour
    {
        /// <summary>持ちこむアイテム・料理 Idはマスター、UIdはユーザーのID</summary>
        public class BattleBringItem
        {
            public int Id { get; set; }
            public int UId { get; set; }
            public int Stock { get; set; }
        }

        //! 所持品の一覧のセル (ItemIcon, 個数のText, Button) 押すと空いた枠に入れる
        [SerializeField] private GameObject templateCellGO;
        //! 選んだアイテムの枠 押すと外す
        [SerializeField] private Button[] itemSlotButtons;
        [SerializeField] private Button foodSlotButton;
        [SerializeField] private Button decideButton;
        [SerializeField] private Button backButton;

        /// <summary>
        /// Item slots in order, where null is an empty slot; the four entries match the four
        /// equipped-item fields and the four upload arguments.
        /// </summary>
        private readonly BattleBringItem[] items = new BattleBringItem[4];
        /// <summary>
        /// Chosen food, or null for none; null at decide time removes the food on the server.
        /// </summary>
        private BattleBringItem food;
        private readonly List<GameObject> cellGOList = new List<GameObject>();
        private readonly CompositeDisposable autoDisposable = new CompositeDisposable();

        public void Show(UPartyCategoryViewModel uPartyCategory, Action<BattleBringItem[], BattleBringItem> onDecide)
        {
            // Releases the subscriptions and cells of any earlier opening, so reopening does not
            // register the handlers twice.
            Clear();
            var equipped = new[] { uPartyCategory.EquippedItem1, uPartyCategory.EquippedItem2, uPartyCategory.EquippedItem3, uPartyCategory.EquippedItem4 };
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = equipped[i] == null ? null : new BattleBringItem { Id = equipped[i].MItemId, UId = equipped[i].UItemId, Stock = equipped[i].Stock };
            }
            var f = uPartyCategory.EquippedFood;
            food = f == null ? null : new BattleBringItem { Id = f.MFoodId, UId = f.UFoodId, Stock = f.Stock };
            gameObject.SetActive(true);
            transform.SetAsLastSibling();

            var client = OtogiApiClientCreator.Instance;
            // CombineLatest emits once both requests have returned, so cells are built only after
            // items and foods are both loaded. Only entries with stock above zero get a cell.
            client.GetApiClient<UItemsClient>().GetUItemsAsync(true).ToObservable()
                .CombineLatest(client.GetApiClient<UFoodsClient>().GetUFoodsAsync().ToObservable(), (i, fd) => new { items = i.Result, foods = fd.Result })
                .ObserveOnMainThread()
                .Subscribe(data =>
                {
                    foreach (var ui in data.items.Where(x => x.Stock > 0))
                    {
                        var bring = new BattleBringItem { Id = ui.MItemId, UId = ui.Id, Stock = ui.Stock };
                        AddCell(ItemType.Item, bring, () =>
                        {
                            // An item goes into the first empty slot, and only if that user item
                            // is not already in a slot; with all four slots full, the press
                            // changes nothing.
                            var empty = Array.IndexOf(items, null);
                            if (empty >= 0 && !items.Any(x => x != null && x.UId == bring.UId))
                            {
                                items[empty] = bring;
                            }
                        });
                    }
                    foreach (var uf in data.foods.Where(x => x.Stock > 0))
                    {
                        var bring = new BattleBringItem { Id = uf.MFoodId, UId = uf.Id, Stock = uf.Stock };
                        // There is one food slot, so picking a food replaces the previous choice.
                        AddCell(ItemType.Food, bring, () => food = bring);
                    }
                    DrawSlots();
                })
                .AddTo(autoDisposable);

            for (int i = 0; i < itemSlotButtons.Length && i < items.Length; i++)
            {
                // The index is copied per iteration; capturing the shared loop variable would make
                // every handler clear the slot after the last one.
                var index = i;
                itemSlotButtons[i].OnClickAsObservableWithEffect().Subscribe(_ => { items[index] = null; DrawSlots(); }).AddTo(autoDisposable);
            }
            foodSlotButton.OnClickAsObservableWithEffect().Subscribe(_ => { food = null; DrawSlots(); }).AddTo(autoDisposable);
            // Take(1) allows one back or decide press per opening; the subscriptions are rebuilt
            // on the next Show.
            backButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => Close()).AddTo(autoDisposable);
            decideButton.OnClickAsObservableWithEffect().Take(1)
                .SelectMany(_ =>
                {
                    var partyCategories = client.GetApiClient<UPartyCategoriesClient>();
                    // The food request is chained after the item request, so it is only sent once
                    // the items are saved. If either request fails, onDecide is not called and the
                    // panel stays open.
                    return partyCategories.PostItemAddAsync(uPartyCategory.Id, items[0]?.UId, items[1]?.UId, items[2]?.UId, items[3]?.UId).ToObservable()
                        .SelectMany(__ => (food != null
                            ? partyCategories.PostFoodAddAsync(uPartyCategory.Id, food.UId)
                            : partyCategories.DeleteFoodRemoveAsync(uPartyCategory.Id)).ToObservable());
                })
                .ObserveOnMainThread()
                .Subscribe(_ =>
                {
                    // ToArray hands the caller a copy of the slot array, so later slot edits do
                    // not change what it received.
                    onDecide?.Invoke(items.ToArray(), food);
                    Close();
                })
                .AddTo(autoDisposable);
        }

        private void AddCell(ItemType itemType, BattleBringItem bring, Action onClick)
        {
            // Each cell is a clone placed beside the template under the same parent, then
            // activated, so the template itself can stay hidden.
            var cellGO = Instantiate(templateCellGO, templateCellGO.transform.parent, false);
            cellGO.GetComponentInChildren<ItemIcon>()?.SetItem(itemType, bring.Id);
            var label = cellGO.GetComponentInChildren<Text>();
            if (label != null)
            {
                label.text = string.Format("×{0}", bring.Stock);
            }
            cellGO.GetComponent<Button>().OnClickAsObservableWithEffect().Subscribe(_ => { onClick(); DrawSlots(); }).AddTo(autoDisposable);
            cellGO.SetActive(true);
            cellGOList.Add(cellGO);
        }

        private void DrawSlots()
        {
            for (int i = 0; i < itemSlotButtons.Length && i < items.Length; i++)
            {
                DrawSlot(itemSlotButtons[i], ItemType.Item, items[i]);
            }
            DrawSlot(foodSlotButton, ItemType.Food, food);
        }

        private static void DrawSlot(Button slot, ItemType itemType, BattleBringItem bring)
        {
            // Each slot button is expected to carry an ItemIcon; an empty slot shows the icon's
            // none sprite for its type.
            var icon = slot.GetComponent<ItemIcon>();
            if (bring != null)
            {
                icon.SetItem(itemType, bring.Id);
            }
            else
            {
                icon.SetNoneSprite(itemType);
            }
        }

        private void Close()
        {
            Clear();
            gameObject.SetActive(false);
        }

        private void Clear()
        {
            // Clear disposes every subscription made by Show and AddCell but keeps the
            // CompositeDisposable usable for the next Show.
            autoDisposable.Clear();
            foreach (var cellGO in cellGOList)
            {
                Destroy(cellGO);
            }
            cellGOList.Clear();
        }
    }
}
