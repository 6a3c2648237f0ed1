/*
 * A single roll button for a gacha detail or exchange: it sets its label and enabled state and
 * exposes its click with effect. PriceText builds the price wording used by the panels.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// ガチャ詳細(交換)一つ分の回すボタン 値段と残り回数を見せる
    /// </summary>
    public class GachaRollButton : MonoBehaviour
    {
        [SerializeField] private Button button;
        [SerializeField] private Text priceLabel;

        public void Setup(string label, bool interactable)
        {
            priceLabel.text = label;
            button.interactable = interactable;
        }

        public IObservable<Unit> OnClickAsObservable()
        {
            return button.OnClickAsObservableWithEffect();
        }

        //! 星寶石、黃金、チケット、プラットフォームポイントのどれで払うか
        public static string PriceText(DetailsViewModel detail)
        {
            // The first price that is set wins, checked in this order. With both a gem price of
            // 300 and a money price, only the gem price shows. An item price without a count shows
            // ×1, and no price at all reads as free.
            if (detail.GemPrice.HasValue) return $"{detail.GemPrice}星寶石";
            if (detail.MoneyPrice.HasValue) return $"{detail.MoneyPrice}黃金";
            if (detail.RequiredItemId.HasValue) return $"{MasterDataManager.Instance.MItems[detail.RequiredItemId.Value].Name}×{detail.RequiredItemCount ?? 1}";
            if (detail.PlatformPointPrice.HasValue) return $"{detail.PlatformPointPrice}點";
            return "免費";
        }
    }
}
