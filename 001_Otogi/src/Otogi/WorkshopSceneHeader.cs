/*
 * Wires the workshop header buttons. The all-receive button sends a request for the crafting
 * panel's selected slot type and passes the returned list back to that panel as an array. The sort
 * button opens the sort window with the scroll panel's equipment recipes. SettingHeaderButton
 * subscribes both buttons, and the subscriptions live as long as this component.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 工坊頁面上面的按鈕們的簡介
    /// </summary>
    public class WorkshopSceneHeader : MonoBehaviour
    {
        /// <summary>
        /// 專門處理回送資料的場景
        /// </summary>
        [SerializeField]
        WorkshopScene workshopScene;
        /// <summary>
        /// Sort window opened by SortButton.
        /// </summary>
        [SerializeField]
        WorkshopSceneSortWindow workshopSort;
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
        /// 一鍵領取按鈕
        /// </summary>
        [SerializeField]
        Button allReceiveButton;
        /// <summary>
        /// 裝備過濾按鈕
        /// </summary>
        public Button SortButton;

        /// <summary>
        /// 初始化頭頁按鈕設定
        /// </summary>
        public void SettingHeaderButton()
        {
            allReceiveButton
                .OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    // The slot type is read from the crafting panel at click time. Take(1) handles
                    // one response, and AddTo stops handling it if this component is destroyed
                    // first.
                    workshopScene.Client
                        .MotivateCraftingAllResultPayingMoneyAsync(craftingPanel.SelectCraftingSlotType)
                        .ToObservable()
                        .ObserveOnMainThread()
                        .Take(1)
                        .Subscribe(__ =>
                        {
                            // The crafting panel is updated directly with the server's result
                            // list, converted to an array.
                            craftingPanel.UpdateCraftingData(__.Result.ToArray());
                        })
                        .AddTo(this);
                })
                .AddTo(this);
            // This button is public so that the footer can show or hide it, which it does only for
            // the equipment tab.
            SortButton
                .OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    // Only the equipment category of RecipeMap is passed, matching the footer
                    // showing this button on that tab alone.
                    workshopSort.Show(new WorkshopSceneSortWindow.Arguments(scrollPanel.RecipeMap[RecipeCategories.Equipment]));
                })
                .AddTo(this);
        }
    }
}
