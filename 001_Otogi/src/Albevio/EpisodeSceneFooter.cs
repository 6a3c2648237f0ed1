/*
 * Footer tabs for the story collection, plus a back button. Initialize highlights one tab, then
 * wires each tab to clear the saved states, record its footer type on the shared EpisodeStack and
 * switch the panel manager's display. Back pops a saved state when one exists and otherwise
 * returns to the previous scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Otogi;

namespace Albevio {

    /// <summary>
    /// ストーリーコレクションシーン用フッター
    /// </summary>
    public class EpisodeSceneFooter : MonoBehaviour
    {
        public enum FooterType
        {
            Chara,
            Spirit,
            Scenario
        }

        [SerializeField] private SpriteSwitchButton charaEpisodeButton;
        [SerializeField] private SpriteSwitchButton spritEpisodeButton;
        [SerializeField] private SpriteSwitchButton scenarioButton;
        [SerializeField] private Button backButton;

        /// <summary>
        /// フッターを初期化する
        /// 初期化時に一回だけ呼ぶ
        /// </summary>
        /// <param name="component">購読の寿命を紐付けるコンポーネント</param>
        /// <param name="initFooterType">初期選択</param>
        public void Initialize(Component component, FooterType initFooterType = FooterType.Chara)
        {
            var current = initFooterType;
            // When returning from another scene the stack is non-empty, so the tab recorded on it
            // takes precedence over the argument; if no tab was ever clicked, that value is the
            // enum default, Chara.
            if (EpisodePanelManager.Instance.EpisodeStack.HasStack())
            {
                current = EpisodePanelManager.Instance.EpisodeStack.FooterType;
            }

            UpdateButtonStatus(current);

            // Captured once; it is the same static instance the manager uses, so later pushes and
            // clears are seen here.
            var stack = EpisodePanelManager.Instance.EpisodeStack;
            backButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    // Each press undoes one pushed state; only when none remain does it leave the
                    // scene.
                    if(stack.HasStack())
                    {
                        EpisodePanelManager.Instance.RestoreDisplay();
                    }
                    else
                    {
                        SceneChanger.Instance.Prev(null, new FadeTransition(FadeTransition.Control.Auto));
                    }
                })
                .AddTo(component);

            charaEpisodeButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    UpdateButtonStatus(FooterType.Chara);

                    // Switching tabs discards saved states, so back after a tab change leaves the
                    // scene instead of restoring an older view.
                    stack.Clear();
                    stack.FooterType = FooterType.Chara;

                    EpisodePanelManager.Instance.UpdateDisplay(EpisodePanelManager.PanelType.List, EpisodePanelManager.ListType.Chara);
                })
                .AddTo(component);

            spritEpisodeButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    UpdateButtonStatus(FooterType.Spirit);

                    stack.Clear();
                    stack.FooterType = FooterType.Spirit;

                    EpisodePanelManager.Instance.UpdateDisplay(EpisodePanelManager.PanelType.List, EpisodePanelManager.ListType.Spirit);
                })
                .AddTo(component);

            scenarioButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    UpdateButtonStatus(FooterType.Scenario);

                    stack.Clear();
                    stack.FooterType = FooterType.Scenario;

                    // The scenario tab opens the detail panel directly, with no list step.
                    EpisodePanelManager.Instance.UpdateDisplay(EpisodePanelManager.PanelType.Detail, EpisodePanelManager.ListType.Scenario);
                })
                .AddTo(component);
         }

        /// <summary>
        /// ボタンの状態を更新する
        /// </summary>
        /// <param name="type">選択されているフッター</param>
        public void UpdateButtonStatus(FooterType type)
        {
            // Exactly one button is active for any FooterType value.
            charaEpisodeButton.SetActive(type.Equals(FooterType.Chara));
            spritEpisodeButton.SetActive(type.Equals(FooterType.Spirit));
            scenarioButton.SetActive(type.Equals(FooterType.Scenario));
        }
    }
}
