/*
 * Confirmation dialogue for unlocking a long part, showing the scenario name and two ticket
 * counts. ShowAsObservable wraps Show in an observable that emits the chosen Result once and
 * completes; each subscription opens the window. Show writes the texts and rewires the Yes and No
 * buttons to report through the callback and close, then calls the base Show.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Otogi;

namespace Albevio
{
    /// <summary>
    /// ロングパート解放確認用のウィンドウ
    /// </summary>
    public class UnlockConfirmWindow : AnimationWindow
    {
        //ロングパート名
        [SerializeField] private Text scenarioName;
        [SerializeField] private Button okButton;
        [SerializeField] private Button cancelButton;

        /// <summary>
        /// プレイを選んだ際に消費されるチケット数
        /// </summary>
        private int useTicketCount { get; set; }

        /// <summary>
        /// 持っているチケット数
        /// </summary>
        private int ticketStockCount { get; set; }

        [SerializeField] private Text baseCount;
        [SerializeField] private Text useCount;

        /// <summary>
        /// コールバック
        /// </summary>
        private Action<Result> callBack { get; set; }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Awake()
        {
        }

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

        public IObservable<Result> ShowAsObservable(string scenarioName, int baseCount)
        {
            return Observable.Create<Result>(observer => 
            {
                // The callback is the bridge: a button press calls it, which emits on and
                // completes this observer.
                var arg = new Arguments(scenarioName, baseCount, (result) =>
                {
                    observer.OnNext(result);
                    observer.OnCompleted();
                });

                this.Show(arg);

                // Disposing the subscription, for example by unsubscribing before an answer,
                // closes the window.
                return Disposable.Create(() => 
                {
                    this.Close();
                });
            });
        }

        /// <summary>
        /// 表示
        /// </summary>
        /// <param name="args">シナリオ名、基礎のチケット数、コールバック</param>
        public override void Show(Window.Arguments args = null)
        {
            var data = args as Arguments;

            // The second count is one less than the base; for example, BaseCount 3 shows "3" and
            // "2", and BaseCount 0 shows "-1".
            int useCount = data.BaseCount - 1;


            this.baseCount.text = data.BaseCount.ToString();
            this.useCount.text = useCount.ToString();

            this.scenarioName.text = data.ScenarioName;

            //呼び出し元に返す
            this.callBack = data.CallBack;

            //OnClick.Invokeで呼び出される
            this.okButton.onClick.RemoveAllListeners();

            this.okButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    // CallBack must be non-null by the time a button is pressed; the result is
                    // reported before Close.
                    this.callBack.Invoke(Result.Yes);

                    Close();
                })
                .AddTo(this.autoDisposable);

            //OnClick.Invokeで呼び出される
            this.cancelButton.onClick.RemoveAllListeners();
            this.cancelButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    this.callBack.Invoke(Result.No);

                    this.Close();
                })
                .AddTo(this.autoDisposable);

            // Called last, after the texts and handlers are set.
            base.Show(args);
        }

        public class Arguments : Window.Arguments
        {
            public string ScenarioName;
            public int BaseCount;

            public Action<Result> CallBack;

            public Arguments(string scenarioName, int baseCount, Action<Result> callBack)
            {
                this.ScenarioName = scenarioName;
                this.BaseCount = baseCount;
                this.CallBack = callBack;
            }
        }
    }
}
