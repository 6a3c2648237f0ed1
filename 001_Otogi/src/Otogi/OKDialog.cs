/*
 * Shows a message with a single OK button that closes the dialog and then runs the optional
 * callback once.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// メッセージとOKボタンだけのダイアログ
    /// </summary>
    public class OKDialog : Dialog
    {
        public new class Arguments : Dialog.Arguments
        {
            public string Title;
            public string Message;
            //! OKで閉じたとき
            public Action Callback;

            /// <summary>
            /// Title is not a constructor parameter; set the field afterwards, or leave it null or
            /// empty to get the fixed default title.
            /// </summary>
            public Arguments(string message, Action callback = null)
            {
                Message = message;
                Callback = callback;
            }
        }

        [SerializeField] private Text titleLabel;
        [SerializeField] private Text messageLabel;
        [SerializeField] private Button okButton;

        protected override void DialogAwake(Dialog.Arguments args)
        {
            var arguments = (Arguments)args;
            titleLabel.text = string.IsNullOrEmpty(arguments.Title) ? "確認" : arguments.Title;
            messageLabel.text = arguments.Message;
            // Take(1) keeps a second click from closing again or repeating the callback.
            okButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ =>
            {
                Close();
                arguments.Callback?.Invoke();
            }).AddTo(this);
        }
    }
}
