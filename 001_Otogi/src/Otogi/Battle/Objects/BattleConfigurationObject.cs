/*
 * Holds the in-battle auto-skill toggle, auto-chain toggle and speed button, exposes them so other
 * code can attach listeners, and sets their shown state from values passed in.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// バトル中の設定ボタン（スキルのオート、チェインのオート、再生速度）
    /// </summary>
    public class BattleConfigurationObject : MonoBehaviour
    {
        [SerializeField] private Toggle autoSkill;
        [SerializeField] private Toggle autoChain;
        [SerializeField] private Button speed;
        [SerializeField] private Text speedText;

        public Toggle AutoSkill => autoSkill;
        public Toggle AutoChain => autoChain;
        public Button Speed => speed;

        public void Set(bool isAutoSkill, bool isAutoChain, int speedValue)
        {
            // Assigning isOn raises the toggle's onValueChanged when the value changes, so
            // listeners attached elsewhere run too.
            autoSkill.isOn = isAutoSkill;
            autoChain.isOn = isAutoChain;
            // A speed value of 2 shows as x2.
            speedText.text = "x" + speedValue;
        }
    }
}
