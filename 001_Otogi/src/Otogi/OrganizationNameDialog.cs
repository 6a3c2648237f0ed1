/*
 * Asks for a preset name and, for NameOnly, just reports it back. Otherwise it saves the given
 * party category to a preset position on the server under that name, then reports the name and
 * shows a confirmation dialog. The name field starts with PartyName, and each button closes the
 * dialog once.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 編成の保存に名前をつけるダイアログ 名前をつけて今の編成を保存するか、名前だけを変える
    /// </summary>
    public class OrganizationNameDialog : Dialog
    {
        public enum SaveType
        {
            All,
            NameOnly,
        }

        public new class Arguments : Dialog.Arguments
        {
            public string Title;
            public string Message;
            public string PartyName;
            public int UPartyCategoryId;
            public int Position;
            public SaveType SaveType;
            /// <summary>
            /// Receives the entered name; it is called at once for NameOnly, and after a successful
            /// save for All.
            /// </summary>
            public Action<string> RenameAction;

            public Arguments(string title, string message, string partyName, int uPartyCategoryId, int position, SaveType saveType, Action<string> renameAction)
            {
                Title = title;
                Message = message;
                PartyName = partyName;
                UPartyCategoryId = uPartyCategoryId;
                Position = position;
                SaveType = saveType;
                RenameAction = renameAction;
            }
        }

        [SerializeField] private Text titleLabel;
        [SerializeField] private Text messageLabel;
        [SerializeField] private InputField nameInput;
        [SerializeField] private Button okButton;
        [SerializeField] private Button cancelButton;

        protected override void DialogAwake(Dialog.Arguments args)
        {
            var arguments = (Arguments)args;
            titleLabel.text = arguments.Title;
            messageLabel.text = arguments.Message;
            nameInput.text = arguments.PartyName;
            cancelButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => Close()).AddTo(this);
            okButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ =>
            {
                // Read into a local before Close, so both branches use the text as it was entered.
                var name = nameInput.text;
                Close();
                if (arguments.SaveType == SaveType.NameOnly)
                {
                    arguments.RenameAction?.Invoke(name);
                    return;
                }
                // Not tied to the dialog with AddTo, so the response is still handled after the
                // dialog has closed.
                OtogiApiClientCreator.Instance.GetApiClient<UPartyCategoriesClient>()
                    .PostSavePartyCategoryPresetAsync(arguments.UPartyCategoryId, arguments.Position, new SavePresetModel { Name = name })
                    .ToObservable().ObserveOnMainThread()
                    .Subscribe(_ =>
                    {
                        arguments.RenameAction?.Invoke(name);
                        // Title is left unset here, so the OK dialog shows its default title.
                        Show<OKDialog>(new OKDialog.Arguments("已保存編組。"));
                    });
            }).AddTo(this);
        }
    }
}
