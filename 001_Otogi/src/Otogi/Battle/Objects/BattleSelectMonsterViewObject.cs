/*
 * Sets up the target marker: a frame sprite from the Basic sheet, a size chosen by battle size,
 * and a frame that starts hidden.
 */
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// 狙う敵を示す枠（モンスターロックと同じ絵）。十二体のバトルでは小さく出す。
    /// </summary>
    public class BattleSelectMonsterViewObject : MonoBehaviour
    {
        [SerializeField] private Image frame;

        public void Initialize(BattleSpriteManager battleSpriteManager, BattleSizes battleSize)
        {
            frame.sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Basic, 41);
            // Twelve-monster battles scale the marker to 0.7, and every other size keeps scale 1.
            transform.localScale = battleSize == BattleSizes.TwelveMonsterBattle ? new Vector3(0.7f, 0.7f, 1f) : Vector3.one;
            frame.enabled = false;
        }
    }
}
