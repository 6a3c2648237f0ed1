/*
 * Exposes a serialized RawImage used to draw one digit, which can be read or replaced.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace Otogi.Battle
{
    /// <summary>
    /// 数字RawImage表示オブジェクト
    /// </summary>
    public class TexturedDigit : MonoBehaviour
    {
        /// <summary>
        /// 数字描画オブジェクト
        /// </summary>
        [SerializeField]
        private RawImage digit = default;

        /// <summary>
        /// The setter replaces the inspector reference itself.
        /// </summary>
        public RawImage Digit
        {
            get => digit;
            set => digit = value;
        }

    }
}
