/*
 * Fills a collection event panel: the event name, and for each stock text the player's total stock
 * of the event currency at the same index.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Otogi.ApiClients;

namespace Otogi
{
    /// <summary>
    /// 収集イベントのパネル イベントの通貨(集めるアイテム)の所持数を並べ、達成状況のパネルを開閉する
    /// </summary>
    public class CollectionPanel : MonoBehaviour
    {
        //! イベントの通貨の順に並んだ所持数の表示
        [SerializeField] private Text[] stockTexts;
        [SerializeField] private Text eventNameText;
        [SerializeField] private GameObject archievementPanel;

        public int EventId { get; private set; }

        public void SetupPanel(int eventId, List<UItemViewModel> items, EventViewModel eventViewModel)
        {
            EventId = eventId;
            if (eventNameText != null)
            {
                eventNameText.text = eventViewModel.Name;
            }
            // A null currency list is treated as empty, so every text shows 0.
            var currency = eventViewModel.Currency ?? new List<int>();
            for (var i = 0; i < stockTexts.Length; i++)
            {
                // Stock is summed over all user items with that master id, e.g. stacks of 5 and 3
                // give 8. Texts beyond the currency count show 0.
                var stock = i < currency.Count
                    ? (items ?? new List<UItemViewModel>()).Where(item => item.MItemId == currency[i]).Sum(item => item.Stock)
                    : 0;
                stockTexts[i].text = stock.ToString();
            }
        }

        public void CloseArchievementPanel()
        {
            if (archievementPanel != null)
            {
                archievementPanel.SetActive(false);
            }
        }
    }
}
