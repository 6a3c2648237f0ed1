/*
 * Yes/no dialog. DialogAwake fills in the title, message and button labels and subscribes each
 * button once. Whichever answer comes first closes the dialog and passes Yes or No to the
 * callback. Null or empty button text falls back to the default labels.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// はい・いいえを選ぶダイアログ
    /// </summary>
    public class YesNoDialog : Dialog
    {
        public enum Result
        {
            Yes,
            No,
        }

        public new class Arguments : Dialog.Arguments
        {
            public string Title;
            public string Message;
            //! ボタンの文字 空ならOK・取消
            public string YesText;
            public string NoText;
            public Action<Result> Callback;

            public Arguments(string title, string message, string yesText, string noText, Action<Result> callback)
            {
                Title = title;
                Message = message;
                YesText = yesText;
                NoText = noText;
                Callback = callback;
            }
        }

        [SerializeField] private Text titleLabel;
        [SerializeField] private Text messageLabel;
        [SerializeField] private Button yesButton;
        [SerializeField] private Text yesLabel;
        [SerializeField] private Button noButton;
        [SerializeField] private Text noLabel;

        private Action<Result> callback;
        /// <summary>
        /// Set on the first answer, so the callback runs at most once even though both buttons stay
        /// subscribed.
        /// </summary>
        private bool answered;

        //! 先に押された方だけが答えになる
        private void Answer(Result result)
        {
            if (answered)
            {
                return;
            }
            answered = true;
            // Close is called before the callback runs, so anything the callback opens comes after
            // this dialog's close.
            Close();
            callback?.Invoke(result);
        }

        protected override void DialogAwake(Dialog.Arguments args)
        {
            var arguments = (Arguments)args;
            titleLabel.text = arguments.Title;
            messageLabel.text = arguments.Message;
            yesLabel.text = string.IsNullOrEmpty(arguments.YesText) ? "OK" : arguments.YesText;
            noLabel.text = string.IsNullOrEmpty(arguments.NoText) ? "取消" : arguments.NoText;
            yesButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => Answer(Result.Yes)).AddTo(this);
            noButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => Answer(Result.No)).AddTo(this);
            // A null Callback is allowed; answering then only closes the dialog.
            callback = arguments.Callback;
        }
    }
}
