/*
 * Fills the cooperative boss panel: HP gauge and text, points, and the latest damage only after a
 * battle. Each label is optional and skipped when unassigned, and the panel is shown at the end.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 協力ボスの状態のパネル HPゲージと獲得ポイント、戦闘から戻ったときは与えたダメージを表示する
    /// </summary>
    public class UnisonBossStatusPanel : MonoBehaviour
    {
        [SerializeField] private Image hpGauge;
        [SerializeField] private Text hpText;
        [SerializeField] private Text pointText;
        [SerializeField] private Text damageText;

        public void SettingBossStatusPanel(Otogi.ApiClients.EventViewModel eventViewModel, bool isAfterBattle)
        {
            var boss = eventViewModel.UnisonBoss;
            if (hpGauge != null)
            {
                // A MaxHp of zero or less gives an empty gauge instead of a division by zero. For
                // example, 300 of 1200 gives 0.25.
                hpGauge.fillAmount = boss.MaxHp <= 0 ? 0f : (float)boss.CurrentHp / boss.MaxHp;
            }
            if (hpText != null)
            {
                hpText.text = $"{boss.CurrentHp}/{boss.MaxHp}";
            }
            if (pointText != null)
            {
                pointText.text = boss.CurrentPoints.ToString();
            }
            // Damage stays hidden outside the post-battle view, or when LatestDamage has no value.
            var showDamage = isAfterBattle && boss.LatestDamage != null;
            if (damageText != null)
            {
                damageText.gameObject.SetActive(showDamage);
                if (showDamage)
                {
                    damageText.text = boss.LatestDamage.Value.ToString();
                }
            }
            gameObject.SetActive(true);
        }
    }
}
