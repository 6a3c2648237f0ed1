/*
 * Dialog for choosing how many of a trainer's tickets to use, stepping a count between 1 and the
 * tightest of four limits. ShowAsObservable wraps Show in an observable that emits one
 * ResultUseTicketCount, completes on OK or cancel, and closes the window when disposed. Show
 * resets the count to 1 and fills the labels and ticket icon from master data and the view model.
 * It then wires the arrow buttons, which change useTicketCount and each other's interactable
 * state. OK and cancel both return the current count, tagged Yes or No.
 */
using Otogi.ApiClients;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Otogi.Scenes.Apartment
{
    public class TrainerSelectConfirmWindow : AnimationWindow
    {
        public enum Result
        {
            Yes,
            No
        }

        public class ResultUseTicketCount
        {
            public Result result;

            public int useTicketCount;
        }

        public class Arguments : Window.Arguments
        {
            public string Title;

            public SoulTrainerViewModel ViewModel;

            public int SoulMaxCount;

            public Action<ResultUseTicketCount> CallBack;

            public Arguments(string title, SoulTrainerViewModel viewModel, int soulMaxCount, Action<ResultUseTicketCount> callBack)
            {
                Title = title;
                ViewModel = viewModel;
                SoulMaxCount = soulMaxCount;
                CallBack = callBack;
            }
        }

        [SerializeField]
        private Text labelTitleName;

        [SerializeField]
        private Text useItemName;

        [SerializeField]
        private Button okButton;

        [SerializeField]
        private Button cancelButton;

        [SerializeField]
        private Button upArrowButton;

        [SerializeField]
        private Button downArrowButton;

        [SerializeField]
        private Text remaingCountUpper;

        [SerializeField]
        private Text useCount;

        [SerializeField]
        private Text remaingCountUnder;

        [SerializeField]
        private Image ticketImage;

        /// <summary>
        /// Fixed cap per use, checked alongside the view model's TicketStock and MaxUseCount and
        /// the caller's soulMaxCount.
        /// </summary>
        private readonly int maxUseTicket = 10;

        /// <summary>
        /// Current selection; Show resets it to 1, and the arrow handlers keep it between 1 and the
        /// smallest of the four limits.
        /// </summary>
        private int useTicketCount { get; set; }

        private int ticketStockCount { get; set; }

        private int soulMaxCount { get; set; }

        private SoulTrainerViewModel soulTrainerViewModel { get; set; }

        private Action<ResultUseTicketCount> callBack { get; set; }

        public void Awake()
        {
        }

        public IObservable<ResultUseTicketCount> ShowAsObservable(string title, SoulTrainerViewModel currentTrainerViewModel, int soulMaxCount)
        {
            return Observable.Create((IObserver<ResultUseTicketCount> observer) =>
            {
                Arguments args = new Arguments(title, currentTrainerViewModel, soulMaxCount, delegate (ResultUseTicketCount result)
                {
                    observer.OnNext(result);
                    observer.OnCompleted();
                });
                Show(args);
                return Disposable.Create(delegate
                {
                    Close();
                });
            });
        }

        public override void Show(Window.Arguments args = null)
        {
            // Precondition: args must be this window's Arguments, because obj and its ViewModel
            // are used directly.
            Arguments obj = args as Arguments;
            // Restarting at 1 on every showing keeps an earlier selection from carrying over.
            useTicketCount = 1;
            useCount.text = useTicketCount.ToString();
            labelTitleName.text = obj.Title;
            useItemName.text = MasterDataManager.Instance.GetItemName(ItemType.Item, obj.ViewModel.TicketMItemId);
            ticketImage.GetComponent<ItemIcon>().SetItem(ItemType.Item, obj.ViewModel.TicketMItemId, null);
            // The upper figure is MaxUseCount; TicketStock is not displayed and acts only as a
            // limit below.
            ticketStockCount = obj.ViewModel.MaxUseCount;
            remaingCountUpper.text = ticketStockCount.ToString();
            // soulMaxCount is both shown in the lower figure and used as a limit on the count.
            soulMaxCount = obj.SoulMaxCount;
            remaingCountUnder.text = soulMaxCount.ToString();
            soulTrainerViewModel = obj.ViewModel;
            callBack = obj.CallBack;
            // Up starts disabled if the count already meets any limit. With TicketStock 4,
            // MaxUseCount 6 and soulMaxCount 3 the cap is 3, so up stays enabled; any limit of 1
            // or less disables it at once.
            if (useTicketCount >= soulTrainerViewModel.TicketStock || useTicketCount >= soulTrainerViewModel.MaxUseCount || useTicketCount >= soulMaxCount || useTicketCount >= maxUseTicket)
            {
                upArrowButton.interactable = false;
            }
            else
            {
                upArrowButton.interactable = true;
            }
            // The count was just set to 1, so down always starts disabled.
            if (useTicketCount == 1)
            {
                downArrowButton.interactable = false;
            }
            else
            {
                downArrowButton.interactable = true;
            }
            upArrowButton.onClick.RemoveAllListeners();
            upArrowButton.OnClickAsObservableWithEffect((TimeSpan?)null).Subscribe(_ =>
            {
                // The count rises only while it is below all four limits; with limits 4, 6, 3 and
                // 10 it goes 1, 2, 3 and then stops.
                if (useTicketCount < soulTrainerViewModel.TicketStock && useTicketCount < soulTrainerViewModel.MaxUseCount && useTicketCount < soulMaxCount && useTicketCount < maxUseTicket)
                {
                    useTicketCount++;
                    downArrowButton.interactable = true;
                }
                // Rechecking after the increment greys out up as soon as the count reaches the
                // smallest limit, not on the press after.
                if (useTicketCount >= soulTrainerViewModel.TicketStock || useTicketCount >= soulTrainerViewModel.MaxUseCount || useTicketCount >= soulMaxCount || useTicketCount >= maxUseTicket)
                {
                    upArrowButton.interactable = false;
                }
                useCount.text = useTicketCount.ToString();
            });
            downArrowButton.onClick.RemoveAllListeners();
            downArrowButton.OnClickAsObservableWithEffect((TimeSpan?)null).Subscribe(_ =>
            {
                // The count never drops below 1, and any step down leaves room to step up again,
                // so up is re-enabled.
                if (useTicketCount > 1)
                {
                    upArrowButton.interactable = true;
                    useTicketCount--;
                }
                // Reaching 1 disables down again, matching the state Show starts in.
                if (useTicketCount == 1)
                {
                    downArrowButton.interactable = false;
                }
                useCount.text = useTicketCount.ToString();
            });
            okButton.onClick.RemoveAllListeners();
            okButton.OnClickAsObservableWithEffect((TimeSpan?)null).Subscribe(_ =>
            {
                // The result carries the count as it stands at click time.
                ResultUseTicketCount resultUseTicketCount = new ResultUseTicketCount();
                resultUseTicketCount.result = Result.Yes;
                resultUseTicketCount.useTicketCount = useTicketCount;
                callBack(resultUseTicketCount);
                Close();
            }).AddTo(autoDisposable);
            cancelButton.onClick.RemoveAllListeners();
            cancelButton.OnClickAsObservableWithEffect((TimeSpan?)null).Subscribe(_ =>
            {
                ResultUseTicketCount resultUseTicketCount = new ResultUseTicketCount();
                resultUseTicketCount.result = Result.No;
                resultUseTicketCount.useTicketCount = useTicketCount;
                callBack(resultUseTicketCount);
                Close();
            }).AddTo(autoDisposable);
            // base.Show runs last so the window appears with the count, labels and button states
            // already set.
            base.Show(args);
        }
    }
}
