/*
 * Holds a serialized orb kind and an Image, and exposes the image's sprite for reading and
 * replacing, so other code can swap the orb's picture.
 */
using UnityEngine;
using Spine.Unity;
using TMPro;
using UnityEngine.UI;
using Otogi.Battle.Calculations;
using UnityEngine.UI.Extensions;

namespace Otogi.Battle
{
    /// <summary>
    /// オーブ画像オブジェクト
    /// </summary>
    public class BattleOrbObject : MonoBehaviour
    {
        /// <summary>
        /// BossEpoweringOrb and PlayerEmpoweringOrb carry the same description and differ only by
        /// their names.
        /// </summary>
        public enum OrbType
        {
            /// <summary>
            /// 残ってるオーブ
            /// </summary>
            NormalOrb,
            /// <summary>
            /// 強化オーブ
            /// </summary>
            EmpoweredOrb,
            /// <summary>
            /// 強化モードにかかる必要数表示用のオーブ
            /// </summary>
            BossEpoweringOrb,
            /// <summary>
            /// 強化モードにかかる必要数表示用のオーブ
            /// </summary>
            PlayerEmpoweringOrb,
        }

        /// <summary>
        /// Set in the inspector and defaulting to NormalOrb; other code can only read it, through
        /// Type.
        /// </summary>
        [SerializeField]
        private OrbType type = OrbType.NormalOrb;

        /// <summary>
        /// 表示オーブの形
        /// </summary>
        public OrbType Type => type;

        [SerializeField]
        private Image orbImage = default;

        /// <summary>
        /// 表示されてる画像を返す
        /// </summary>
        public Sprite Sprite
        {
            // Reads and writes the Image's sprite directly, so orbImage must be assigned in the
            // inspector.
            get => orbImage.sprite;
            set => orbImage.sprite = value;
        }
    }
}
