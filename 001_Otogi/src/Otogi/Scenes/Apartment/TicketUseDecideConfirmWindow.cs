/*
 * Confirmation dialog for spending tickets. It shows two remaining counts, item and training, and
 * what each becomes once UseTicketCount is subtracted. ShowAsObservable wraps Show in an
 * observable that emits one DecideConfirmResult and completes when OK or cancel is pressed;
 * disposing the subscription closes the window. Show stores the callback and the ticket count in
 * fields that the button handlers read at click time. The count is fixed by the caller, and this
 * window only echoes it back.
 */
using Otogi.ApiClients;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Otogi.Scenes.Apartment
{
    public class TicketUseDecideConfirmWindow : AnimationWindow
    {
        public enum Result
        {
            Yes,
            No
        }

        /// <summary>
        /// Value handed to the caller; useTicketCount is the count that was passed in, returned
        /// unchanged for both Yes and No.
        /// </summary>
        public class DecideConfirmResult
        {
            public Result result;

            public int useTicketCount;
        }

        public class Arguments : Window.Arguments
        {
            public string Title;

            public int ItemRemaingCount;

            public int TrainingRemaingCount;

            public int UseTicketCount;

            public Action<DecideConfirmResult> CallBack;

            public Arguments(string title, int itemRemaingCount, int trainingRemaingCount, int useTicketCount, Action<DecideConfirmResult> callBack)
            {
                Title = title;
                ItemRemaingCount = itemRemaingCount;
                TrainingRemaingCount = trainingRemaingCount;
                UseTicketCount = useTicketCount;
                CallBack = callBack;
            }
        }

        [SerializeField]
        private Text useTitle;

        [SerializeField]
        private Button okButton;

        [SerializeField]
        private Button cancelButton;

        [SerializeField]
        private Text remaingCountUpper;

        [SerializeField]
        private Text useAfterCountUpper;

        [SerializeField]
        private Text remaingCountUnder;

        [SerializeField]
        private Text useAfterCountUnder;

        /// <summary>
        /// Show overwrites this from the arguments before either button can report it.
        /// </summary>
        private int useTicketCount = 1;

        private Action<DecideConfirmResult> callBack { get; set; }

        private void Awake()
        {
        }

        public IObservable<DecideConfirmResult> ShowAsObservable(string title, int itemRemaingCount, int trainingRemaingCount, int useTicketCount)
        {
            return Observable.Create((IObserver<DecideConfirmResult> observer) =>
            {
                // The callback pushes one value and then completes, so a subscriber gets exactly
                // one result per showing.
                Arguments args = new Arguments(title, itemRemaingCount, trainingRemaingCount, useTicketCount, delegate (DecideConfirmResult result)
                {
                    observer.OnNext(result);
                    observer.OnCompleted();
                });
                Show(args);
                // Disposing the subscription, for example when a caller unsubscribes early, closes
                // the window; the button handlers also close it after reporting.
                return Disposable.Create(delegate
                {
                    Close();
                });
            });
        }

        public override void Show(Window.Arguments args = null)
        {
            // Precondition: args must be this window's Arguments, because obj is used directly
            // from here on.
            Arguments obj = args as Arguments;
            // After-use counts are clamped at zero: 3 remaining with 5 used shows 0, and 7
            // remaining with 5 used shows 2.
            int itemAfterCount = ((obj.ItemRemaingCount - obj.UseTicketCount < 0) ? 0 : (obj.ItemRemaingCount - obj.UseTicketCount));
            int trainingAfterCount = ((obj.TrainingRemaingCount - obj.UseTicketCount < 0) ? 0 : (obj.TrainingRemaingCount - obj.UseTicketCount));
            useTitle.text = obj.Title;
            remaingCountUpper.text = string.Format("{0}", obj.ItemRemaingCount);
            remaingCountUnder.text = string.Format("{0}", obj.TrainingRemaingCount);
            useAfterCountUpper.text = string.Format("{0}", itemAfterCount);
            useAfterCountUnder.text = string.Format("{0}", trainingAfterCount);
            callBack = obj.CallBack;
            useTicketCount = obj.UseTicketCount;
            // Earlier runtime listeners on the button are cleared before this showing subscribes
            // its own handler.
            okButton.onClick.RemoveAllListeners();
            okButton.OnClickAsObservableWithEffect((TimeSpan?)null).Subscribe(_ =>
            {
                DecideConfirmResult decideConfirmResult = new DecideConfirmResult();
                decideConfirmResult.result = Result.Yes;
                decideConfirmResult.useTicketCount = useTicketCount;
                callBack(decideConfirmResult);
                Close();
            }).AddTo(autoDisposable);
            cancelButton.onClick.RemoveAllListeners();
            cancelButton.OnClickAsObservableWithEffect((TimeSpan?)null).Subscribe(_ =>
            {
                DecideConfirmResult decideConfirmResult = new DecideConfirmResult();
                decideConfirmResult.result = Result.No;
                decideConfirmResult.useTicketCount = useTicketCount;
                callBack(decideConfirmResult);
                Close();
            }).AddTo(autoDisposable);
            // base.Show runs after every label and handler is set, so the window opens already
            // filled in.
            base.Show(args);
        }
    }
}
