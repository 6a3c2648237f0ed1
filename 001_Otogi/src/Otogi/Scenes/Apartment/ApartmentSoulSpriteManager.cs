/*
 * Looks up a soul sprite in an atlas by the integer values of skill color and slot rank, so color
 * 2 with rank 3 asks for soul_2_3.
 */
using UnityEngine;
using UnityEngine.U2D;
using SkillColor = Lanvinex.BattleEngine.Models.SkillColor;

namespace Otogi.Scenes.Apartment
{
    /// <summary> 魂魄的圖 技能的顏色與欄位等級決定 </summary>
    public class ApartmentSoulSpriteManager : MonoBehaviour
    {
        [SerializeField]
        SpriteAtlas soulAtlas;

        public Sprite GetSoulSprite(SkillColor color, SlotRank rank)
        {
            return soulAtlas.GetSprite($"soul_{(int)color}_{(int)rank}");
        }
    }
}
