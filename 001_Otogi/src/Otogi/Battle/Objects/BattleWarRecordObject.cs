/*
 * Sets up the battle progress frame: gives it the basic pop sprite and moves it under the turn
 * display's parent, keeping its local position, rotation and scale.
 */
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// バトル経過の枠（ターン表示の所に付く）
    /// </summary>
    public class BattleWarRecordObject : MonoBehaviour
    {
        [SerializeField] private Image frame;

        public void Initialize(BattleObjectManager objectManager, BattleSpriteManager battleSpriteManager)
        {
            frame.sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Pop, (int)PopBasic.BasicPop);
            transform.SetParent(objectManager.GetTurnGroup().Parent, false);
        }
    }
}
