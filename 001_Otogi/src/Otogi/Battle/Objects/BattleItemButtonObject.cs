/*
 * Switches between the open and close buttons of the item list and fills a gauge that shows how
 * close the most advanced stocked item is to being usable. Initialize loads both button sprites
 * from the Basic sheet and leaves the open button showing. ShowClose and HideClose keep exactly
 * one of the two buttons active. SetItems turns the glow on or off, while CloseEffect only hides
 * it until the next SetItems.
 */
using System.Linq;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// アイテムリストを開閉するボタンと、使えるまでのゲージ
    /// </summary>
    public class BattleItemButtonObject : MonoBehaviour
    {
        [SerializeField] private Button open;
        [SerializeField] private Button close;
        [SerializeField] private Image gage;
        /// <summary>使える時の光る演出</summary>
        [SerializeField] private GameObject readyEffect;

        public void Initialize(BattleSpriteManager battleSpriteManager)
        {
            open.GetComponent<Image>().sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Basic, (int)BasicType.ItemButtonOpen);
            close.GetComponent<Image>().sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Basic, (int)BasicType.ItemButtonClose);
            HideClose();
        }

        public Button GetOpen()
        {
            return open;
        }

        public Button GetClose()
        {
            return close;
        }

        public Image GetGage()
        {
            return gage;
        }

        public void ShowClose()
        {
            open.gameObject.SetActive(false);
            close.gameObject.SetActive(true);
        }

        public void HideClose()
        {
            close.gameObject.SetActive(false);
            open.gameObject.SetActive(true);
        }

        /// <summary>
        /// 残っているアイテムの中で一番使えるようになったものにゲージを合わせる
        /// </summary>
        public void SetItems(ItemState[] items)
        {
            // Items with no stock left are ignored, and items must not be null.
            var usable = items.Where(item => item.StockLeft > 0).ToArray();
            // Ready items count as full, and the others use their progress out of 100. Progress
            // values of 40 and 75 give 0.75, and with no stocked item the gauge is empty. Image
            // clamps fillAmount to the range 0 to 1, so progress above 100 also shows as full.
            gage.fillAmount = usable.Length == 0 ? 0f : usable.Max(item => item.IsReady ? 1f : item.CooltimeProgress / 100f);
            // The glow is on exactly when the gauge is full, which is when some stocked item is
            // ready or has progress of 100 or more.
            readyEffect.SetActive(gage.fillAmount >= 1f);
        }

        public void CloseEffect()
        {
            readyEffect.SetActive(false);
        }
    }
}
