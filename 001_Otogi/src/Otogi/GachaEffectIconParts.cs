/*
 * Serializable group of references for one item slot in a gacha effect prefab, filled in the
 * inspector.
 */
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// ガチャ演出の中でアイテムを一つ見せる枠 (演出のプレハブに並ぶ)
    /// </summary>
    [System.Serializable]
    public class GachaEffectIconParts
    {
        public GameObject Icon;
        public SpriteRenderer IconRenderer;
        //! 初めて手に入れたとき
        public GameObject newIcon;
        public GameObject PremiumEffect;
        //! 名前と個数
        public TextMesh textMesh;
        //! 討伐戦ガチャの名前
        public TextMesh nameLabelText;
    }
}
