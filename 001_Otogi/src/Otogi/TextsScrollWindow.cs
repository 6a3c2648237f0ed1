/*
 * Window that lists strings one per scroll cell, under a heading chosen from the success and
 * gift-box flags. The close button closes the window and then runs the optional callback.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 受け取ったアイテムなどの文字列を一行ずつスクロールに並べて見せるウィンドウ
    /// </summary>
    public class TextsScrollWindow : Window
    {
        public new class Arguments : Window.Arguments
        {
            //! 受け取りに成功したか
            public bool Success;
            public string[] Texts;
            //! 禮物箱へ送られたか
            public bool SentToGiftBox;
            //! 閉じたとき
            public Action OnClose;

            /// <summary>
            /// sentToGiftBox defaults to false and onClose to null.
            /// </summary>
            public Arguments(bool success, string[] texts, bool sentToGiftBox = false, Action onClose = null)
            {
                Success = success;
                Texts = texts;
                SentToGiftBox = sentToGiftBox;
                OnClose = onClose;
            }
        }

        [SerializeField] private Text messageLabel;
        [SerializeField] private RespondToLayoutElement list;
        [SerializeField] private Button closeButton;

        public override void Show(Window.Arguments args = null)
        {
            base.Show(args);
            // args must be this window's Arguments, because its fields are read right away.
            var arguments = (Arguments)args;
            // Failure takes priority: when Success is false, the failure text shows whatever
            // SentToGiftBox says.
            messageLabel.text = !arguments.Success ? "領取失敗。"
                : arguments.SentToGiftBox ? "下列道具已送至禮物箱。" : "已領取下列道具。";
            list.Setting(arguments.Texts, (text, cell) => cell.GetComponentInChildren<Text>().text = text);
            // Take(1) lets only the first click close the window and invoke OnClose.
            // autoDisposable holds the subscription.
            closeButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ =>
            {
                Close();
                arguments.OnClose?.Invoke();
            }).AddTo(autoDisposable);
        }
    }
}
