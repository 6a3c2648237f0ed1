/*
 * Shows a frame and a number for the turns left. Initialize sets the frame sprite from the Basic
 * sheet and then hides both until a count is given.
 */
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// ボスの必殺技までの残りターン
    /// </summary>
    public class BattleCountDownObject : MonoBehaviour
    {
        [SerializeField] private Image frame;
        [SerializeField] private Text count;

        public void Initialize(BattleSpriteManager battleSpriteManager)
        {
            frame.sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Basic, BattleSpriteManager.BasicAtlas.KAKUSIN);
            Set(null);
        }

        /// <summary>
        /// 残りターンを表示する（無い時は隠す）
        /// </summary>
        public void Set(int? untilUseSpecialSkillTurn)
        {
            // Any value, 0 included, shows both the frame and the text. Only null hides them, and
            // null also empties the text.
            frame.enabled = untilUseSpecialSkillTurn.HasValue;
            count.enabled = untilUseSpecialSkillTurn.HasValue;
            count.text = untilUseSpecialSkillTurn.HasValue ? untilUseSpecialSkillTurn.Value.ToString() : string.Empty;
        }
    }
}
