/*
 * Shows a new-version notice with a title, a message and two buttons. OK closes the dialog once
 * and reports Result.Ok. The store button runs OpenStore and reports Result.Store. Every label and
 * button reference is null-checked before use, so a missing one is skipped.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 新しい版があることを知らせるダイアログ OKで閉じるとCallbackを、ストアへのボタンでOpenStoreを呼ぶ
    /// </summary>
    public class NewVersionDialog : Dialog
    {
        public enum Result
        {
            Ok,
            Store,
        }

        /// <summary>
        /// Reaches DialogAwake through the base Dialog and is cast back there, so callers must pass
        /// this type.
        /// </summary>
        public new class Arguments : Dialog.Arguments
        {
            public string Title;
            public string Message;
            public Action<Result> Callback;
            public Action OpenStore;

            public Arguments(string title, string message, Action<Result> callback, Action openStore)
            {
                Title = title;
                Message = message;
                Callback = callback;
                OpenStore = openStore;
            }
        }

        [SerializeField] private Text titleLabel;
        [SerializeField] private Text messageLabel;
        [SerializeField] private Button okButton;
        [SerializeField] private Button storeButton;

        protected override void DialogAwake(Dialog.Arguments args)
        {
            var arguments = (Arguments)args;
            if (titleLabel != null)
            {
                titleLabel.text = arguments.Title;
            }
            if (messageLabel != null)
            {
                messageLabel.text = arguments.Message;
            }
            if (storeButton != null)
            {
                // This subscription has no Take(1) and does not close the dialog, so each click
                // runs OpenStore and the callback again while the dialog stays open.
                storeButton.OnClickAsObservableWithEffect().Subscribe(_ =>
                {
                    arguments.OpenStore?.Invoke();
                    arguments.Callback?.Invoke(Result.Store);
                }).AddTo(this);
            }
            if (okButton != null)
            {
                okButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ =>
                {
                    Close();
                    arguments.Callback?.Invoke(Result.Ok);
                }).AddTo(this);
            }
        }
    }
}
