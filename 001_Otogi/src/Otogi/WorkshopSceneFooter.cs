/*
 * Builds the workshop footer: three category tabs (equipment, item, food) and a craft button. A
 * tab click resets the status panel for its item type, disables the craft button, and stores the
 * tab in selectType. It also clears the selected recipe and repaints the tab sprites, then reloads
 * the scroll list and crafting slots for that category. The craft button checks for a selected
 * recipe and a free slot, then opens the craft window with a single-craft callback and a
 * craft-all-slots callback. Both callbacks send a request and, on the response, refresh the
 * status, slot and recipe-quantity panels. Every subscription is tied to this component through
 * AddTo.
 */
using System;
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 工坊頁面底下的按鈕們的簡介
    /// </summary>
    public class WorkshopSceneFooter : MonoBehaviour
    {
        /// <summary>
        /// 專門處理回送資料的場景
        /// </summary>
        [SerializeField]
        WorkshopScene workshopScene;
        /// <summary>
        /// 裝備按鈕
        /// </summary>
        [SerializeField]
        Button equipmentButton;
        /// <summary>
        /// 道具按鈕
        /// </summary>
        [SerializeField]
        Button itemButton;
        /// <summary>
        /// 食品按鈕
        /// </summary>
        [SerializeField]
        Button foodButton;
        /// <summary>
        /// 製作按鈕
        /// </summary>
        [SerializeField]
        Button createButton;
        /// <summary>
        /// 滾動區塊
        /// </summary>
        [SerializeField]
        WorkshopScrollPanel scrollPanel;
        /// <summary>
        /// 製作區塊
        /// </summary>
        [SerializeField]
        WorkshopCraftingPanel craftingPanel;
        /// <summary>
        /// 狀態區塊
        /// </summary>
        [SerializeField]
        WorkshopStatusPanel statusPanel;
        /// <summary>
        /// 上方按鈕
        /// </summary>
        [SerializeField]
        WorkshopSceneHeader sceneHeader;
        /// <summary>
        /// 操作製作手冊按鈕數量
        /// </summary>
        [SerializeField]
        WorkshopCraftWindow craftWindow;
        /// <summary>
        /// 底部按鈕切換圖片管理
        /// </summary>
        [SerializeField]
        ButtonSpriteData[] footerSpritesData;
        /// <summary>
        /// 目前選擇頁籤
        /// </summary>
        SelectType selectType;
        /// <summary>
        /// 底部按鈕的種類
        /// </summary>
        public enum SelectType
        {
            /// <summary>
            /// 裝備按鈕
            /// </summary>
            Equipment,
            /// <summary>
            /// 道具按鈕
            /// </summary>
            Item,
            /// <summary>
            /// 食品按鈕
            /// </summary>
            Food
        }

        /// <summary>
        /// 每個按鈕各自的圖片
        /// </summary>
        [Serializable]
        class ButtonSpriteData
        {
            /// <summary>
            /// 按鈕的圖片
            /// </summary>
            public Image ButtonImage;
            /// <summary>
            /// 開啟時的圖片
            /// </summary>
            public Sprite OnSprite;
            /// <summary>
            /// 關閉時的圖片
            /// </summary>
            public Sprite OffSprite;
            /// <summary>
            /// 目前按鈕的種類
            /// </summary>
            public SelectType Type;
        }

        /// <summary>
        /// 初始化底部按鈕設定
        /// </summary>
        public void SettingFooterButton(Subject<Unit> onSceneInitialized = null)
        {
            // 裝備按鈕註冊事件
            equipmentButton
                .OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    // 初始化狀態欄位
                    statusPanel.InitStatusPanel(ItemType.Weapon);
                    // The craft button is turned off on every tab switch, because ChangeButtonType
                    // clears the selected recipe. None of the tab handlers here turn it back on;
                    // only a call to the public ChangeCreateButtonEnable(true) does.
                    ChangeCreateButtonEnable(false);
                    // 製作按鈕狀態設定
                    ChangeButtonType(SelectType.Equipment);
                    // 滑動欄位初始化
                    scrollPanel.SettingScrollContent(RecipeCategories.Equipment);
                    // 製作欄位初始化
                    craftingPanel.SettingCraftingData(SelectType.Equipment);
                })
                .AddTo(this);
            // 道具按鈕註冊事件
            itemButton
                .OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    // 初始化狀態欄位
                    statusPanel.InitStatusPanel(ItemType.Item);
                    // Same order as the equipment tab: reset the status panel, disable crafting,
                    // switch the tab, then reload the list and slots for items.
                    ChangeCreateButtonEnable(false);
                    // 製作按鈕狀態設定
                    ChangeButtonType(SelectType.Item);
                    // 滑動欄位初始化
                    scrollPanel.SettingScrollContent(RecipeCategories.Item);
                    // 製作欄位初始化
                    craftingPanel.SettingCraftingData(SelectType.Item);
                })
                .AddTo(this);
            // 食品按鈕註冊事件
            foodButton
                .OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    // 初始化狀態欄位
                    statusPanel.InitStatusPanel(ItemType.Food);
                    // Same order as the other tabs, using the food item type and the food recipe
                    // category.
                    ChangeCreateButtonEnable(false);
                    // 製作按鈕狀態設定
                    ChangeButtonType(SelectType.Food);
                    // 滑動欄位初始化
                    scrollPanel.SettingScrollContent(RecipeCategories.Food);
                    // 製作欄位初始化
                    craftingPanel.SettingCraftingData(SelectType.Food);
                })
                .AddTo(this);
            // The guards run in order: no recipe selected, then no slot with CanCraft, then no
            // CanCraft slot that is idle. Each failing guard shows an OK dialog and returns before
            // the craft window opens.
            createButton
                .OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    // 有無選取
                    if (workshopScene.SelectRecipeId == null)
                    {
                        // SelectRecipeId is nullable and is reset to null on every tab switch, so
                        // this dialog appears until a recipe is picked again.
                        Dialog.Show<OKDialog>(new OKDialog.Arguments("請選擇生產製作手冊。"));
                        return;
                    }

                    // 是否有任何製作欄位是空的
                    if (craftingPanel.CraftsData.Where(cd => cd.CanCraft).Any() == false)
                    {
                        // This fires when no slot at all has CanCraft set. For example, if all
                        // three slots report CanCraft false, the player gets this message, not the
                        // later one.
                        Dialog.Show<OKDialog>(new OKDialog.Arguments("全生產欄為已被使用，無法製作。"));
                        return;
                    }
                    // This is a deferred LINQ query, not a snapshot. It is enumerated here by
                    // Any() and again by Count() in the craft-all callback, so that count reflects
                    // the slot data when the response arrives.
                    var canCraftSlot = craftingPanel.CraftsData.Where(cd => cd.CanCraft).Where(cd => !cd.IsCrafting);
                    // 無空白欄位
                    if (!canCraftSlot.Any())
                    {
                        // At least one slot can craft, but every such slot is already crafting.
                        Dialog.Show<OKDialog>(new OKDialog.Arguments("沒有生產欄位。"));
                        return;
                    }
                    // 開啟製作視窗並註冊按鈕事件
                    craftWindow.Show(new WorkshopCraftWindow.Arguments(() =>
                    {
                        // 送出製作請求
                        workshopScene.Client
                            .CraftRecipeAsync(workshopScene.SelectRecipeId.Value)
                            .ToObservable()
                            .ObserveOnMainThread()
                            .Take(1)
                            .Subscribe(response =>
                            {
                                // A single craft always reports a quantity of 1 to the status
                                // panel.
                                statusPanel.CreateUpdateCurrentMapData(1);
                                // selectType is read when the response arrives, so it is whichever
                                // tab is current at that moment, not the tab at click time.
                                craftingPanel.SettingCraftingData(selectType, true);
                                // statusPanel.SelectRecipe is also read at response time. Its
                                // materials and a count of 1 are passed so the scroll list can
                                // update its quantities.
                                scrollPanel.UpdateRecipeQuantity(selectType, statusPanel.SelectRecipe.Materials, 1);
                            })
                            .AddTo(this);
                    }, () =>
                    {
                        // 送出製作請求
                        workshopScene.Client
                            .CraftAllSlotsRecipeAsync(workshopScene.SelectRecipeId.Value)
                            .ToObservable()
                            .ObserveOnMainThread()
                            .Take(1)
                            .Subscribe(crafterdresponse =>
                            {
                                // The status panel gets the number of idle crafting-capable slots.
                                // For example, with three CanCraft slots and one already crafting,
                                // it gets 2.
                                statusPanel.CreateUpdateCurrentMapData(canCraftSlot.Count());
                                // The slots are reloaded for the current tab after the craft-all
                                // response, the same way as after a single craft.
                                craftingPanel.SettingCraftingData(selectType, true);
                                // Unlike the status update, the recipe quantity uses the server's
                                // Result, not the local slot count.
                                scrollPanel.UpdateRecipeQuantity(selectType, statusPanel.SelectRecipe.Materials, crafterdresponse.Result);
                            })
                            .AddTo(this);
                    }, statusPanel.SelectRecipe.Materials.Select(mt => $"{GetName(mt.ItemType, mt.ItemId)}x{mt.Count}")));
                })
                .AddTo(this);

            // 一開始是開啟裝備按鈕
            ChangeButtonType(SelectType.Equipment);
            // 滑動欄位初始化
            scrollPanel.SettingScrollContent(RecipeCategories.Equipment, onSceneInitialized);
            // 製作欄位初始化
            craftingPanel.SettingCraftingData(SelectType.Equipment);
        }

        /// <summary>
        /// 變更建立按鈕的可用與否
        /// </summary>
        /// <param name="canCreate"></param>
        public void ChangeCreateButtonEnable(bool canCreate)
        {
            // Only clickability changes. The click subscription stays registered, so the button
            // works again as soon as it is re-enabled.
            createButton.interactable = canCreate;
        }

        /// <summary>
        /// 變更按鈕的種類
        /// </summary>
        /// <param name="type"></param>
        void ChangeButtonType(SelectType type)
        {
            // The tab is stored so that the craft callbacks, which run later, know which category
            // to refresh.
            selectType = type;
            // Clearing the recipe makes the craft button's first guard reject clicks until a
            // recipe from the new tab is chosen.
            workshopScene.SelectRecipeId = null;
            // The header sort button is shown only on the equipment tab, since it opens the sort
            // window for equipment recipes.
            sceneHeader.SortButton.gameObject.SetActive(type == SelectType.Equipment);
            // Every sprite entry is checked. Any entry whose Type matches gets its on sprite and
            // all the rest get their off sprite, so more than one entry may share a type.
            foreach (var d in footerSpritesData)
                if (d.Type == type)
                    d.ButtonImage.sprite = d.OnSprite;
                else
                    d.ButtonImage.sprite = d.OffSprite;
        }

        /// <summary>
        /// Looks up a display name in the master data for the given item type and id. It is used to
        /// build the material labels passed to the craft window as "{name}x{count}", for example
        /// name "Ore" with count 2 gives "Orex2".
        /// </summary>
        private string GetName(ItemType type, int mId)
        {
            switch (type)
            {
                case ItemType.Weapon:
                    return MasterDataManager.Instance.MWeapons[mId].Name;
                case ItemType.Accessory:
                    return MasterDataManager.Instance.MAccessories[mId].Name;
                case ItemType.Item:
                    return MasterDataManager.Instance.MItems[mId].Name;
                case ItemType.Food:
                    return MasterDataManager.Instance.MFoods[mId].Name;
                case ItemType.Skill:
                    return MasterDataManager.Instance.MSkills[mId].Name;
                case ItemType.Material:
                    return MasterDataManager.Instance.MMaterials[mId].Name;
                // Types without a case, for example any added later to ItemType, give an empty
                // name, so a label becomes just "x2".
                default:
                    return string.Empty;
            }
        }
    }
}
