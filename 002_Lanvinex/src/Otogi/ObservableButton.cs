using System;
using System.Linq;
using UniRx;
using UnityEngine.UI;

namespace Otogi
{
    public class ObservableButton
    {
        /// <summary>
        /// ロックをかけつつOnClickのObservable以降のchain処理を行うdisposableを返す
        /// ロックかかるので、連続してシーン遷移するボタンみたいのに使う想定
        /// Unlockはchainのどこかでかけること。
        ///
        /// Example:
        ///   UGachaListElement component
        ///   disposableContainer.Add(ObservableButton.OnClickWithLock(exchangeButton, LockScopes.UGacha, (unlock, onClick) =>
        ///       onClick.SelectMany(_ => CreateDetailsViewRaw())
        ///           .Do(_ => unlock())
        ///           .SelectMany(_ => ScreenTransition.PlayInReturning(() => CreateDetailsViewRaw())).Publish().RefCount()));
        /// </summary>
        public static IDisposable OnClickWithLock(Button button, LockScopes scope, Func<Action, IObservable<Unit>, IObservable<Unit>> chain)
        {
            return button
                .OnClickAsObservableWithEffect()
                .Lock(scope, chain);
        }
        
        /// <summary>
        /// クリックのsubscribeDisposeを返す
        /// chainでボタンをクリックした時の処理を連結していく
        /// ロックしないなら基本こっち
        ///
        /// Exampile
        ///
        /// if (UnityEngine.Debug.isDebugBuild)
        ///    disposableContainer.Add(ObservableButton.OnClick(leftButton, _ => _.SelectMany(CreateView))
        /// else
        ///    disposableContainer.Add(ObservableButton.OnClick(leftButton, _ => _.ThrottleFirst(TimeSpan.FromSeconds(1f)).SelectMany(CreateView))
        /// </summary>
        /// <param name="button"></param>
        /// <param name="chain"></param>
        /// <returns></returns>
        public static IDisposable OnClick(Button button, Func<IObservable<Unit>, IObservable<Unit>> chain)
        {
            return OnClick(button, TimeSpan.Zero, chain);
        }
        
        /// <summary>
        /// 同上。throttleで秒数指定したりもできる
        /// 
        /// Exampile
        /// 
        /// ObservableButton.OnClick(button, TimeSpan.FromSeconds(3f), _ => _.SelectMany(_ => CreateTransition()))
        /// </summary>
        /// <param name="button"></param>
        /// <param name="throttle"></param>
        /// <param name="chain"></param>
        /// <returns></returns>
        public static IDisposable OnClick(Button button, System.TimeSpan throttle, Func<IObservable<Unit>, IObservable<Unit>> chain)
        {
            IObservable<Unit> observable = button.OnClickAsObservableWithEffect();

            if (throttle != System.TimeSpan.Zero)
                observable = observable.ThrottleFirst(throttle);
            
            observable = chain(observable);
            
            return observable.Subscribe();
        }
    }
}
