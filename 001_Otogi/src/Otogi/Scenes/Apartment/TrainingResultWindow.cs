/*
 * Shows the outcome of training as before/after rows, one per stat set in a SoulStatusFlags value.
 * Show hides every row, then for each flag present turns on a fixed slot (HP 0, Offence 1, Defence
 * 2, Magic 3, Heal 4, Speed 5). It fills that slot from TrainViewModel's before and after status,
 * with a label from statusTypeDic. When no checked flag is set, slot 0 is reused to show the
 * remaining bolster count raised by AdditionalBolsterLimit. ShowAsObservable emits a single Yes
 * and completes when OK is pressed.
 */
using System;
using System.Collections.Generic;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Otogi.Scenes.Apartment
{
    public class TrainingResultWindow : AnimationWindow
    {
        /// <summary>
        /// Yes is the only value, because the window only lets the user acknowledge the result.
        /// </summary>
        public enum Result
        {
            Yes
        }

        public class Arguments : Window.Arguments
        {
            public global::Constant.SoulStatusFlags SoulStatusFlags;

            public GrowingSoulViewModel GrowingViewModel;

            public TrainHumanResultViewModel TrainViewModel;

            public Action<Result> CallBack;

            public Arguments(global::Constant.SoulStatusFlags soulStatusFlags, GrowingSoulViewModel growingViewModel, TrainHumanResultViewModel trainViewModel, Action<Result> callBack)
            {
                SoulStatusFlags = soulStatusFlags;
                GrowingViewModel = growingViewModel;
                TrainViewModel = trainViewModel;
                CallBack = callBack;
            }
        }

        [SerializeField]
        private Button okButton;

        [SerializeField]
        private Text statusTypeText;

        [SerializeField]
        private Text beforeParamText;

        [SerializeField]
        private Text afterParamText;

        [SerializeField]
        private Image arrowImage;

        /// <summary>
        /// Rows indexed by stat slot. Show needs at least six entries, each carrying a
        /// TrainingResultParameter, and leaves any extra entries hidden.
        /// </summary>
        [SerializeField]
        private GameObject[] parameters;

        /// <summary>
        /// Labels for each stat flag, filled in the constructor; Show looks each one up by a single
        /// flag, so every flag checked there needs an entry.
        /// </summary>
        private readonly Dictionary<global::Constant.SoulStatusFlags, string> statusTypeDic;

        private Action<Result> callBack { get; set; }

        public IObservable<Result> ShowAsObservable(global::Constant.SoulStatusFlags soulStatusFlags, GrowingSoulViewModel growingViewModel, TrainHumanResultViewModel trainViewModel)
        {
            return Observable.Create((IObserver<Result> observer) =>
            {
                // The callback pushes one value and completes; disposing the subscription closes
                // the window, and OK also closes it after reporting.
                Arguments args = new Arguments(soulStatusFlags, growingViewModel, trainViewModel, delegate (Result result)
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
            Arguments arguments = args as Arguments;
            callBack = arguments.CallBack;
            // Hiding every row first clears rows left over from an earlier showing whose flags are
            // no longer set.
            GameObject[] array = parameters;
            foreach (GameObject obj in array)
            {
                obj.SetActive(false);
            }
            bool isSoulStatusFlags = false;
            // HasFlag tests bits, so a combined value such as HP | Speed turns on rows 0 and 5 in
            // the same showing.
            if (arguments.SoulStatusFlags.HasFlag(global::Constant.SoulStatusFlags.HP))
            {
                parameters[0].SetActive(true);
                isSoulStatusFlags = true;
                // The arrow appears only when the value changed: Hp 120 before and 135 after shows
                // one, while equal values show none.
                parameters[0].GetComponent<TrainingResultParameter>().Initialized(statusTypeDic[global::Constant.SoulStatusFlags.HP], arguments.TrainViewModel.StatusBeforeTraining.Hp.ToString(), arguments.TrainViewModel.StatusAfterTraining.Hp.ToString(), arguments.TrainViewModel.StatusBeforeTraining.Hp != arguments.TrainViewModel.StatusAfterTraining.Hp);
            }
            if (arguments.SoulStatusFlags.HasFlag(global::Constant.SoulStatusFlags.Offence))
            {
                parameters[1].SetActive(true);
                isSoulStatusFlags = true;
                parameters[1].GetComponent<TrainingResultParameter>().Initialized(statusTypeDic[global::Constant.SoulStatusFlags.Offence], arguments.TrainViewModel.StatusBeforeTraining.Offence.ToString(), arguments.TrainViewModel.StatusAfterTraining.Offence.ToString(), arguments.TrainViewModel.StatusBeforeTraining.Offence != arguments.TrainViewModel.StatusAfterTraining.Offence);
            }
            if (arguments.SoulStatusFlags.HasFlag(global::Constant.SoulStatusFlags.Defence))
            {
                parameters[2].SetActive(true);
                isSoulStatusFlags = true;
                parameters[2].GetComponent<TrainingResultParameter>().Initialized(statusTypeDic[global::Constant.SoulStatusFlags.Defence], arguments.TrainViewModel.StatusBeforeTraining.Defence.ToString(), arguments.TrainViewModel.StatusAfterTraining.Defence.ToString(), arguments.TrainViewModel.StatusBeforeTraining.Defence != arguments.TrainViewModel.StatusAfterTraining.Defence);
            }
            if (arguments.SoulStatusFlags.HasFlag(global::Constant.SoulStatusFlags.Magic))
            {
                parameters[3].SetActive(true);
                isSoulStatusFlags = true;
                parameters[3].GetComponent<TrainingResultParameter>().Initialized(statusTypeDic[global::Constant.SoulStatusFlags.Magic], arguments.TrainViewModel.StatusBeforeTraining.Magic.ToString(), arguments.TrainViewModel.StatusAfterTraining.Magic.ToString(), arguments.TrainViewModel.StatusBeforeTraining.Magic != arguments.TrainViewModel.StatusAfterTraining.Magic);
            }
            if (arguments.SoulStatusFlags.HasFlag(global::Constant.SoulStatusFlags.Heal))
            {
                parameters[4].SetActive(true);
                isSoulStatusFlags = true;
                parameters[4].GetComponent<TrainingResultParameter>().Initialized(statusTypeDic[global::Constant.SoulStatusFlags.Heal], arguments.TrainViewModel.StatusBeforeTraining.Heal.ToString(), arguments.TrainViewModel.StatusAfterTraining.Heal.ToString(), arguments.TrainViewModel.StatusBeforeTraining.Heal != arguments.TrainViewModel.StatusAfterTraining.Heal);
            }
            if (arguments.SoulStatusFlags.HasFlag(global::Constant.SoulStatusFlags.Speed))
            {
                parameters[5].SetActive(true);
                isSoulStatusFlags = true;
                parameters[5].GetComponent<TrainingResultParameter>().Initialized(statusTypeDic[global::Constant.SoulStatusFlags.Speed], arguments.TrainViewModel.StatusBeforeTraining.Speed.ToString(), arguments.TrainViewModel.StatusAfterTraining.Speed.ToString(), arguments.TrainViewModel.StatusBeforeTraining.Speed != arguments.TrainViewModel.StatusAfterTraining.Speed);
            }
            // None of the six flags matched, which covers a flags value of zero.
            if (!isSoulStatusFlags)
            {
                parameters[0].SetActive(true);
                isSoulStatusFlags = true;
                int bolsterTimesLeft = arguments.GrowingViewModel.BolsterTimesLeft;
                // E.g. 2 bolster times left with an AdditionalBolsterLimit of 3 shows 2 before and
                // 5 after.
                int? bolsterTimesAfter = bolsterTimesLeft + arguments.TrainViewModel.AdditionalBolsterLimit;
                // This row shows its arrow whether or not the count changed.
                parameters[0].GetComponent<TrainingResultParameter>().Initialized("剩餘特訓次數", bolsterTimesLeft.ToString(), bolsterTimesAfter.ToString(), isArrow: true);
            }
            okButton.onClick.RemoveAllListeners();
            okButton.OnClickAsObservableWithEffect((TimeSpan?)null).Subscribe(_ =>
            {
                // The caller hears Yes before the window closes.
                callBack(Result.Yes);
                Close();
            }).AddTo(autoDisposable);
            base.Show(args);
        }

        /// <summary>
        /// Builds the label map during construction, so it exists before any Show call reads it.
        /// </summary>
        public TrainingResultWindow()
        {
            Dictionary<global::Constant.SoulStatusFlags, string> dictionary = new Dictionary<global::Constant.SoulStatusFlags, string>();
            dictionary.Add(global::Constant.SoulStatusFlags.HP, "HP");
            dictionary.Add(global::Constant.SoulStatusFlags.Offence, "攻擊力");
            dictionary.Add(global::Constant.SoulStatusFlags.Defence, "防禦力");
            dictionary.Add(global::Constant.SoulStatusFlags.Magic, "攻撃魔力");
            dictionary.Add(global::Constant.SoulStatusFlags.Heal, "回復魔力");
            dictionary.Add(global::Constant.SoulStatusFlags.Speed, "速度");
            statusTypeDic = dictionary;
        }
    }
}
