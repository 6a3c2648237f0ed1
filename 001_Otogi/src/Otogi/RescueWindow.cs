/*
 * A window that asks which participation mode a raid rescue request uses, and reports the choice
 * through a one-shot observable. ShowWindow clears the previous choice, shows the window and wires
 * each mode button and the close button to the same subject. A mode button records its mode,
 * closes the window, emits the mode and completes. The close button only closes and completes.
 * CheckStart then tells whether a mode was picked in the latest opening, and each call to Close
 * runs the caller's OnClosed callback.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// レイドの救援依頼のウィンドウ 救援を誰に求めるか(参加モード)を選ぶ
    /// クエスト選択からは出撃前に、戦闘中は戦闘メニューから開く
    /// </summary>
    public class RescueWindow : Window
    {
        public new class Arguments : Window.Arguments
        {
            //! 戦闘中に開いたか
            public bool IsInBattle { get; private set; }
            //! ウィンドウを閉じたときに呼ぶ
            public Action OnClosed { get; private set; }

            public Arguments(bool isInBattle, Action onClosed)
            {
                IsInBattle = isInBattle;
                OnClosed = onClosed;
            }
        }

        [SerializeField] private Button soloButton;
        [SerializeField] private Button friendsButton;
        [SerializeField] private Button notFriendsButton;
        [SerializeField] private Button everyoneButton;
        [SerializeField] private Button closeButton;

        private Arguments arguments;
        private RaidParticipationModes? selectedMode;

        /// <summary>
        /// ウィンドウを開き、選ばれた参加モードを一度だけ流す 閉じるボタンでは何も流さずに完了する
        /// </summary>
        public IObservable<RaidParticipationModes> ShowWindow(Arguments args)
        {
            arguments = args;
            selectedMode = null;
            Show(args);

            // Each opening gets a fresh subject, so its subscribers never receive a choice made in
            // an earlier opening.
            var subject = new Subject<RaidParticipationModes>();
            Bind(soloButton, RaidParticipationModes.Solo, subject);
            Bind(friendsButton, RaidParticipationModes.Friends, subject);
            Bind(notFriendsButton, RaidParticipationModes.NotFriends, subject);
            Bind(everyoneButton, RaidParticipationModes.Everyone, subject);
            if (closeButton != null)
            {
                closeButton.OnClickAsObservableWithEffect().Take(1)
                    .Subscribe(_ =>
                    {
                        Close();
                        // Completing without a value lets a subscriber tell a cancel from a
                        // choice. selectedMode stays null here, so CheckStart returns false.
                        subject.OnCompleted();
                    })
                    .AddTo(autoDisposable);
            }
            return subject;
        }

        /// <summary>
        /// 参加モードが選ばれて出撃してよいか
        /// </summary>
        public bool CheckStart()
        {
            return selectedMode != null;
        }

        public override void Close()
        {
            base.Close();
            arguments?.OnClosed?.Invoke();
        }

        private void Bind(Button button, RaidParticipationModes mode, Subject<RaidParticipationModes> subject)
        {
            // A button left unassigned in the scene is skipped, so its mode cannot be chosen.
            if (button == null)
            {
                return;
            }
            button.OnClickAsObservableWithEffect().Take(1)
                .Subscribe(_ =>
                {
                    selectedMode = mode;
                    // Close runs before OnNext, so the OnClosed callback has already run by the
                    // time subscribers receive the mode.
                    Close();
                    subject.OnNext(mode);
                    subject.OnCompleted();
                })
                .AddTo(autoDisposable);
        }
    }
}
