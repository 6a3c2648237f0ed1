/*
 * Wires the chain skill screen's footer. Back returns to the previous scene in the history, and
 * the spirit detail button moves to the spirit detail scene with the given arguments, both with an
 * automatic fade.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// チェインスキル画面のフッター 戻ると精霊詳細へ
    /// </summary>
    public class ChanSkillSceneFooter : MonoBehaviour
    {
        [SerializeField] private Button backButton;
        [SerializeField] private Button spiritDetailButton;

        public void SetFooterButton(SpiritDetailScene.Arguments args)
        {
            // Both subscriptions end when this component is destroyed.
            backButton.OnClickAsObservableWithEffect()
                .Subscribe(_ => SceneChanger.Instance.Prev(SceneChanger.Instance.GetHistoryContext(), new FadeTransition(FadeTransition.Control.Auto)))
                .AddTo(this);
            spiritDetailButton.OnClickAsObservableWithEffect()
                .Subscribe(_ => SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.SpiritDetail, args, new FadeTransition(FadeTransition.Control.Auto), false))
                .AddTo(this);
        }
    }
}
