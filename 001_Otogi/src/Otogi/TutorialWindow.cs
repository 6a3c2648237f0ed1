/*
 * Tutorial popup. The first OK click closes it and moves the tutorial past the stage it was shown
 * for.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// チュートリアル用ポップアップ 閉じるとその段階を終えて次の段階へ進める
    /// </summary>
    public class TutorialWindow : Window
    {
        [SerializeField]
        private Button okButton;

        public void ShowTutorialWindow(Tutorialstatus status)
        {
            Show();
            okButton.OnClickAsObservableWithEffect()
                .Take(1)
                .Subscribe(_ =>
                {
                    Close();
                    // status is passed as the current stage, so the stage after it is stored.
                    TutorialManager.Instance.StartNextTutorial(status);
                })
                .AddTo(autoDisposable);
        }
    }
}
