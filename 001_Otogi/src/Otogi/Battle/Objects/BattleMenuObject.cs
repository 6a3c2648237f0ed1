/*
 * Wires up the battle menu. The menu button toggles a retire button, and choosing retire hides
 * that button and opens the retire confirmation, whose yes accepts defeat through the API.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// バトルのメニュー（開くとリタイアのボタン）
    /// </summary>
    public class BattleMenuObject : MonoBehaviour
    {
        [SerializeField] private Button menu;
        [SerializeField] private Button retire;

        /// <summary>
        /// Call this once, because each call adds further listeners to both buttons.
        /// </summary>
        public void Initialize(BattleClientApi api)
        {
            retire.gameObject.SetActive(false);
            menu.onClick.AddListener(() => retire.gameObject.SetActive(!retire.gameObject.activeSelf));
            retire.onClick.AddListener(() =>
            {
                retire.gameObject.SetActive(false);
                api.BattleObjectManager.GetWindowGroup().RetireObject.Open(() => api.ApiFacade.Action.AcceptDefeat());
            });
        }
    }
}
