/*
 * Shows the event's exchange deadline and hides the panel once that deadline is earlier than the
 * server time.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// イベントの交換所へのパネル 交換期限を表示し、期限を過ぎたら閉じる
    /// </summary>
    public class ExchangePanel : MonoBehaviour
    {
        [SerializeField] private Text periodText;

        public void SettingExchangePanel(Otogi.ApiClients.EventViewModel eventViewModel)
        {
            // Events without their own exchange end date fall back to the event end date.
            var exchangeEnd = eventViewModel.ExchangeEndDate ?? eventViewModel.EndDate;
            // Inclusive, so the panel stays open at the exact deadline.
            var open = exchangeEnd >= GlobalDataManager.Instance.GetServerTime();
            if (periodText != null)
            {
                periodText.text = exchangeEnd.ToString("yyyy/MM/dd HH:mm");
            }
            gameObject.SetActive(open);
        }
    }
}
