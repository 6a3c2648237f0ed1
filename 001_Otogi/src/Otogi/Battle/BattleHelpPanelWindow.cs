/*
 * Help window that starts on the first image each time it is shown and steps through the images
 * with clamped next and previous buttons.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle
{
    /// <summary>
    /// 戦闘のヘルプ 説明の絵を前後のボタンでめくる
    /// </summary>
    public class BattleHelpPanelWindow : AnimationWindow
    {
        [SerializeField] private Image panel = null;
        [SerializeField] private Button next = null;
        [SerializeField] private Button prev = null;
        [SerializeField] private Button back = null;
        [SerializeField] private Sprite[] sprites = null;

        private int spriteIndex;

        public override void Show(Window.Arguments args = null)
        {
            base.Show(args);
            spriteIndex = 0;
            panel.sprite = sprites[spriteIndex];

            // With a single image the arrows are hidden, because turning could not change the
            // page.
            var pages = sprites.Length > 1;
            next.gameObject.SetActive(pages);
            prev.gameObject.SetActive(pages);
            // Subscriptions go to the window's autoDisposable, which the base window class holds.
            next.OnClickAsObservableWithEffect().Subscribe(_ => Turn(1)).AddTo(autoDisposable);
            prev.OnClickAsObservableWithEffect().Subscribe(_ => Turn(-1)).AddTo(autoDisposable);
            back.OnClickAsObservableWithEffect().Subscribe(_ => Close()).AddTo(autoDisposable);
        }

        private void Turn(int step)
        {
            // Clamping stops at the ends; with 3 images, next on index 2 stays at 2 and previous
            // on index 0 stays at 0.
            spriteIndex = Mathf.Clamp(spriteIndex + step, 0, sprites.Length - 1);
            panel.sprite = sprites[spriteIndex];
        }
    }
}
