/*
 * Shows the time left in a time-limited battle as minutes and seconds on a framed label.
 * Initialized sets the frame sprite, shows the object and blanks the text, and Set then updates
 * the text with each new value.
 */
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// 時間制限のあるバトルの残り時間（分:秒）
    /// </summary>
    public class BattleTimeAttackObject : MonoBehaviour
    {
        [SerializeField] private Image frame;
        [SerializeField] private Text time;

        public void Initialized(BattleClientApi api)
        {
            frame.sprite = api.BattleSpriteManager.GetSprite(BattleSpriteFileNames.Pop, (int)PopBasic.BasicPop);
            gameObject.SetActive(true);
            Set(null);
        }

        public void Set(int? battleTimeLeftMilliseconds)
        {
            if (!battleTimeLeftMilliseconds.HasValue)
            {
                time.text = string.Empty;
                return;
            }
            // Rounds up to whole seconds, so a partial second still counts: 61001 ms gives (61001
            // + 999) / 1000 = 62 seconds, shown as 1:02.
            var seconds = (battleTimeLeftMilliseconds.Value + 999) / 1000;
            time.text = string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
        }
    }
}
