/*
 * Result window that lists received or sold items one per line. The title shows sold or received,
 * and a notice appears when some items could not be received. The continue button is shown only
 * for a complete receive that is not a sale. Either button closes the window and reports to
 * OnClose whether to continue.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 受け取った(売った)ものを一行ずつ並べるウィンドウ 受け取れたときは「繼續領取」で続けて受け取れる
    /// </summary>
    public class PresentSaleTextsScrollWindow : Window
    {
        public new class Arguments : Window.Arguments
        {
            public bool IsReceived;
            public bool IsSale;
            public string[] Texts;
            //! 閉じたとき 続けて受け取るならtrue
            public Action<bool> OnClose;

            public Arguments(bool isReceived, bool isSale, string[] texts)
            {
                IsReceived = isReceived;
                IsSale = isSale;
                Texts = texts;
            }
        }

        [SerializeField] private Text titleLabel;
        [SerializeField] private Text messageLabel;
        [SerializeField] private Text itemsLabel;
        [SerializeField] private Button closeButton;
        [SerializeField] private Button continueButton;

        public override void Show(Window.Arguments args = null)
        {
            // args must be this window's Arguments; a null args fails at the first field read.
            var arguments = (Arguments)args;
            titleLabel.text = arguments.IsSale ? "已賣出" : "已領取";
            messageLabel.text = arguments.IsReceived ? string.Empty : "因所持的限制，故有無法領取的道具。";
            itemsLabel.text = string.Join("\n", arguments.Texts);
            continueButton.gameObject.SetActive(arguments.IsReceived && !arguments.IsSale);
            // Take(1) limits each button to one close per Show call.
            closeButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => Close(arguments, false)).AddTo(autoDisposable);
            continueButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => Close(arguments, true)).AddTo(autoDisposable);
            base.Show(args);
        }

        private void Close(Arguments arguments, bool result)
        {
            Close();
            // OnClose is optional; true means the continue button was pressed.
            arguments.OnClose?.Invoke(result);
        }
    }
}
