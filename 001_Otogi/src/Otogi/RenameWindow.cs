/*
 * Works out a default player name and then either shows this dialog filled in with it (Show) or
 * sends it straight to the server (Skip). When the SDK is enabled, the name comes from its display
 * name; otherwise a fixed fallback is used. A successful rename refreshes global data through
 * UpdateAtom and then starts the install tutorial step. A rejected name shows an OK dialog whose
 * callback opens the dialog again. Every subscription is tied to this window's lifetime with
 * AddTo.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Otogi.ApiClients;

namespace Otogi
{
    // 名前変更ダイアログ
    public class RenameWindow : AnimationWindow
    {
        #region Field
        // チュートリアル用ポップアップ
        [SerializeField]
        TutorialWindow tutorialWindow = null;

        // 名前入力欄
        [SerializeField]
        InputField renameInputField = null;

        [SerializeField]
        Button resultButton = null;
        #endregion

        #region Method
        public override void Show(Window.Arguments args = null)
        {
            // 初回ポップアップ
            IObservable<string> torvatraName;
            // A null or empty SDK display name is replaced by the fixed fallback, so the
            // subscriber always gets a non-empty name.
            if (EnvironmentManager.Instance.IsTorvatraSdkEnabled)
            {
                torvatraName = EnvironmentManager.Instance.TorvatraSdk
                    .GetDisplayName()
                    .Select(name => !string.IsNullOrEmpty(name) ? name : "無名");
            }
            else
            {
                // ObserveOnMainThread makes the subscriber below, which touches UI, run on Unity's
                // main thread.
                torvatraName = Observable.Return("無名").ObserveOnMainThread();
            }
            torvatraName.Subscribe(playerName =>
            {
                // The window is only shown once the name has arrived, so it opens with the input
                // field already filled in.
                base.Show(args);

                renameInputField.text = playerName;

                // Take(1) limits each Show call to one submission; a retry after a rejection comes
                // from a later Show call, which builds a new subscription.
                resultButton.OnClickAsObservableWithEffect()
                    .Take(1)
                    .SelectMany(_ =>
                    {
                        return OtogiApiClientCreator.Instance
                            .GetApiClient<UUsersClient>()
                            .PostSetNewNameAsync(renameInputField.text)
                            .ToObservable()
                            .ObserveOnMainThread()
                            .Select(response => response.Result);
                    })
                    .Do(success =>
                    {
                        // On rejection the window closes first, and the dialog's OK callback calls
                        // this override's Show(null), which fetches the default name again instead
                        // of keeping the rejected text.
                        if (!success)
                        {
                            Close();
                            Dialog.Show<OKDialog>(
                                new OKDialog.Arguments("內含不適當文字，故無法變更。", () =>
                                {
                                    Show(null);
                                }));
                        }
                    })
                    .Where(success => success)
                    .SelectMany(_ => GlobalDataManager.Instance.UpdateAtom())
                    .ObserveOnMainThread()
                    .Subscribe(_ =>
                    {
                        // This runs only after a successful rename and a completed UpdateAtom; the
                        // window closes before the tutorial opens.
                        Close();
                        tutorialWindow.ShowTutorialWindow(Tutorialstatus.Install);
                    }).AddTo(this);
            }).AddTo(this);
        }

        // スキップの場合はNo nameを入れる
        public void Skip(Window.Arguments args = null)
        {
            IObservable<string> torvatraName;
            if (EnvironmentManager.Instance.IsTorvatraSdkEnabled)
            {
                torvatraName = EnvironmentManager.Instance.TorvatraSdk
                    .GetDisplayName()
                    .Select(name => !string.IsNullOrEmpty(name) ? name : "No name");
            }
            else
            {
                torvatraName = Observable.Return("No name").ObserveOnMainThread();
            }
            // Unlike Show, this path never shows the input field; the resolved name is posted as
            // soon as it arrives.
            torvatraName.Subscribe(playerName =>
            {
                OtogiApiClientCreator.Instance
                    .GetApiClient<UUsersClient>()
                    .PostSetNewNameAsync(playerName)
                    .ToObservable()
                    .ObserveOnMainThread()
                    .Select(response => response.Result)
                    .Do(success =>
                    {
                        if (!success)
                        {
                            Dialog.Show<OKDialog>(
                                new OKDialog.Arguments("內含不適當文字，故無法變更。", () =>
                                {
                                    // If the automatic name is rejected, the normal dialog opens
                                    // so the player can type a name.
                                    Show(args);
                                }));
                        }
                    })
                    .Where(success => success)
                    .SelectMany(_ => GlobalDataManager.Instance.UpdateAtom())
                    .ObserveOnMainThread()
                    .Subscribe(_ =>
                    {
                        // Skip never calls base.Show, so on success this goes straight to the
                        // tutorial without calling Close.
                        tutorialWindow.ShowTutorialWindow(Tutorialstatus.Install);
                    }).AddTo(this);
            }).AddTo(this);
        }
        #endregion
    }
}
