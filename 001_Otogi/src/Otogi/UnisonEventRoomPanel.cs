/*
 * Shows the room's member count as current/max and the time left. The panel is visible only when
 * the boss has a party id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 協力ボスの部屋のパネル 部屋の人数と残り時間を表示する
    /// </summary>
    public class UnisonEventRoomPanel : MonoBehaviour
    {
        [SerializeField] private Text memberText;
        [SerializeField] private Text timeLeftText;

        public void SettingRoomData(Otogi.ApiClients.EventUnisonBossViewModel unisonBoss)
        {
            if (memberText != null)
            {
                memberText.text = $"{unisonBoss.PartyCurrentSize}/{unisonBoss.PartyMaxSize}";
            }
            if (timeLeftText != null)
            {
                // Shows hours, minutes and seconds without days, so 1 day 2 hours reads 02:00:00.
                timeLeftText.text = unisonBoss.TimeLeft.ToString(@"hh\:mm\:ss");
            }
            gameObject.SetActive(unisonBoss.PartyId != null);
        }
    }
}
