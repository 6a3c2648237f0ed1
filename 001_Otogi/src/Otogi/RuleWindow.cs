/*
 * Window that pages through an event's rule images, downloaded one by one using the release id
 * given in its arguments. Show starts at page 1 and wires the next, previous and close buttons.
 * ShowPage updates the current page only after its image arrives. Reaching a missing page or
 * hitting a download error closes the window, and closing runs the caller's OnClose.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// イベントのルール説明 サーバの静的画像 events/{イベントID}/tutorial_{ページ}.png を一枚ずつめくって見せる
    /// </summary>
    public class RuleWindow : Window
    {
        public new class Arguments : Window.Arguments
        {
            public int OrinnaiEventReleaseId;
            //! 閉じたとき
            public Action OnClose;

            public Arguments(int orinnaiEventReleaseId, Action onClose = null)
            {
                OrinnaiEventReleaseId = orinnaiEventReleaseId;
                OnClose = onClose;
            }
        }

        [SerializeField] private Image pageImage;
        [SerializeField] private Button nextButton;
        [SerializeField] private Button prevButton;
        [SerializeField] private Button closeButton;

        private Arguments arguments;
        private int page;

        public override void Show(Window.Arguments args = null)
        {
            base.Show(args);
            arguments = (Arguments)args;
            // page starts at 0 and is set only when an image arrives, so it tracks the page on
            // screen; numbering starts at 1.
            page = 0;
            ShowPage(1);
            //! 次のページがなければ説明を読み終えたとして閉じる
            nextButton.OnClickAsObservableWithEffect().Subscribe(_ => ShowPage(page + 1)).AddTo(autoDisposable);
            // The Where check blocks going back from page 1.
            prevButton.OnClickAsObservableWithEffect().Where(_ => 1 < page).Subscribe(_ => ShowPage(page - 1)).AddTo(autoDisposable);
            closeButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => Close()).AddTo(autoDisposable);
        }

        public override void Close()
        {
            base.Close();
            arguments?.OnClose?.Invoke();
            // Clearing arguments here makes a second Close skip OnClose.
            arguments = null;
        }

        private void ShowPage(int next)
        {
            OtogiAssetBundleManager.Instance
                .DownloadStaticImage($"events/{arguments.OrinnaiEventReleaseId}/tutorial_{next}.png")
                .Subscribe(sprite =>
                {
                    //! 無いページ(404)もエラーにならず、大きさのない画像で届く
                    if (sprite.rect.width == 0) { Close(); return; }
                    // The page number, the image and the previous button change only once the
                    // image arrives. A next press during a download therefore still counts from
                    // the old page.
                    page = next;
                    pageImage.sprite = sprite;
                    prevButton.interactable = 1 < page;
                }, _ => Close())
                .AddTo(autoDisposable);
        }
    }
}
