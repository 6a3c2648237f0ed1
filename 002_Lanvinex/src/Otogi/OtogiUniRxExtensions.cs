/*
 * Extension methods built on the operator and lock helpers. DoOnShortCircuit wraps a source in
 * DoOnShortCircuitObservable. The click observable adds an optional throttle and a click sound,
 * and OnClickWithLock feeds those clicks into Lock with a chain that may return any result type.
 */
using System;
using Albevio;
using Otogi;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// UniRx の Observable に拡張メソッドを定義したものをまとめたクラス
    /// </summary>
    public static class OtogiUniRxExtensions
    {
        /// <summary>
        /// ObservableのSubscribeされる前にIObservableが終了した場合に実行されるAction
        /// </summary>
        public static IObservable<T> DoOnShortCircuit<T>(this IObservable<T> source, Action onShortCircuit)
        {
            return new DoOnShortCircuitObservable<T>(source, onShortCircuit);
        }

        /// <summary>
        /// クリック時にクリック音が鳴る拡張メソッド
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public static IObservable<Unit> OnClickAsObservableWithEffect(this Button button, TimeSpan? lockTime = null)
        {
            IObservable<Unit> observable = button.onClick.AsObservable();

            // A null or zero lockTime means no throttle; otherwise ThrottleFirst passes the first
            // click and drops further clicks inside that window.
            if (lockTime != null && lockTime != TimeSpan.Zero)
                observable = observable.ThrottleFirst((TimeSpan)lockTime);
            
            // Clicks are only subscribed after the sound load emits, so clicks before then are not
            // observed; each click that passes then plays the sound before it reaches downstream
            // operators.
            return SingletonMonoBehaviour<AudioManager>.Instance.LoadClickSoundEffect("click 02")
                .SelectMany(_ => observable)
                .Do(_ => SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("click 02"));
        }

        /// <summary>
        /// ボタン連続押しを防ぎつつ購読間会を行う
        /// 
        /// Example:
        ///   button.OnClickWithLock(
        ///     LockScopes.Dungeon,
        ///     (unlock, completer) => completer.Do(_ => unlock());
        ///     .ContinueWith(_ => UpdateDungeon());
        /// </summary>
        public static IDisposable OnClickWithLock<TResult>(this Button button, LockScopes scope, Func<Action, IObservable<Unit>, IObservable<TResult>> chain)
        {
            return button
                .OnClickAsObservableWithEffect()
                .Lock(scope, chain);
        }
    }
}
