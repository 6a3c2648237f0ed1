/*
 * Shows the current wave as a one-based count over the total, and shows the boss icon when that
 * wave has a boss.
 */
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// 今のウェーブ数と全ウェーブ数、ボスのウェーブかどうか
    /// </summary>
    public class BattleInformationObject : MonoBehaviour
    {
        [SerializeField] private Image frame;
        [SerializeField] private Text wave;
        [SerializeField] private Image bossIcon;

        private WaveView[] waves = new WaveView[0];

        public void Initialize(BattleClientApi api, int waveIndex, WaveView[] wavesInfo)
        {
            // A null list becomes empty, so the total shows 0 and the boss icon stays hidden.
            waves = wavesInfo ?? new WaveView[0];
            frame.sprite = api.BattleSpriteManager.GetSprite(BattleSpriteFileNames.Pop, (int)PopBasic.BasicPop);
            UpdateResultWave(waveIndex);
        }

        /// <summary>
        /// waveIndex（0から）番目のウェーブを表示する
        /// </summary>
        public void UpdateResultWave(int waveIndex)
        {
            // Index 2 with five waves shows 3/5.
            wave.text = string.Format("{0}/{1}", waveIndex + 1, waves.Length);
            // An index out of range, including a negative one, hides the icon instead of throwing.
            bossIcon.enabled = waveIndex >= 0 && waveIndex < waves.Length && waves[waveIndex].HasBoss;
        }
    }
}
