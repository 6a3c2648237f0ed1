/*
 * Shows the time left in a turn as a draining gauge plus a whole-second count, placed at a
 * position chosen per battle mode. Initialized resets both stored durations and hides the object.
 * Setup is then called with each new remaining time. It treats a rise in the value as the start of
 * a new turn and takes that value as the turn's full length for the gauge.
 */
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// ターンの残り時間（レイド・フェーズバトル）
    /// </summary>
    public class BattleTurnTimerObject : MonoBehaviour
    {
        [SerializeField] private Image frame;
        [SerializeField] private Image gage;
        [SerializeField] private Text seconds;

        /// <summary>バトルモード毎の表示位置</summary>
        [SerializeField] private Vector3 raidPosition;
        [SerializeField] private Vector3 phasePosition;

        /// <summary>このターンの持ち時間（残り時間が増えたら新しいターン）</summary>
        private int turnMilliseconds;
        /// <summary>
        /// Remaining time from the previous Setup call; the next value is compared with it to
        /// detect a new turn.
        /// </summary>
        private int lastMilliseconds;

        public void Initialized()
        {
            turnMilliseconds = 0;
            lastMilliseconds = 0;
            gameObject.SetActive(false);
        }

        public void SetTransform(BattleModes battleMode)
        {
            transform.localPosition = battleMode == BattleModes.RaidBattle ? raidPosition : phasePosition;
        }

        public void Set()
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// 残り時間を表示する（フェーズ制バトルでは Set されないので、ここで出す）
        /// </summary>
        public void Setup(int timeLeftMilliseconds, BattleSpriteManager battleSpriteManager)
        {
            gameObject.SetActive(true);
            if (timeLeftMilliseconds > lastMilliseconds)
            {
                turnMilliseconds = timeLeftMilliseconds;
            }
            lastMilliseconds = timeLeftMilliseconds;
            frame.sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Basic, 204);
            gage.sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Basic, 178);
            // Fraction of the turn left: 15000 ms left of a 30000 ms turn fills half the gauge.
            // While no turn length above zero is known, the gauge stays empty and nothing is
            // divided by zero.
            gage.fillAmount = turnMilliseconds > 0 ? (float)timeLeftMilliseconds / turnMilliseconds : 0f;
            seconds.text = ((timeLeftMilliseconds + 999) / 1000).ToString();
        }
    }
}
