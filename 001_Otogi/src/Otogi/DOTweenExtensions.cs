/*
 * Wraps DOTween tweens as UniRx streams that emit one Unit and complete when the tween finishes.
 * Every public method goes through Play, so no tween exists until something subscribes. Each
 * subscription starts its own tween, and disposing the subscription kills that tween.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// DOTweenの動きを購読で始めて、終わったら値を一つ流すObservableにする 購読をやめると動きも止まる
    /// </summary>
    public static class DOTweenExtensions
    {
        public static IObservable<Unit> ToAlphaObservable(Func<Color> getter, Action<Color> setter, float endValue, float duration)
        {
            return Play(() => DOTween.ToAlpha(getter, setter, endValue, duration));
        }

        //! 透明度fromValueから今の透明度へ
        public static IObservable<Unit> FromAlphaObservable(Func<Color> getter, Action<Color> setter, float fromValue, float duration)
        {
            return Play(() =>
            {
                // The current alpha becomes the target. For example, with alpha 1 and fromValue 0,
                // the color jumps to 0 and then fades back to 1.
                var endValue = getter().a;
                var from = getter();
                from.a = fromValue;
                setter(from);
                return DOTween.ToAlpha(getter, setter, endValue, duration);
            });
        }

        public static IObservable<Unit> DOScaleObservable(this Transform transform, Vector3 endValue, float duration)
        {
            return Play(() => transform.DOScale(endValue, duration));
        }

        public static IObservable<Unit> DOScaleObservable(this Transform transform, float endValue, float duration)
        {
            return transform.DOScaleObservable(new Vector3(endValue, endValue, endValue), duration);
        }

        public static IObservable<Unit> DOLocalMoveObservable(this Transform transform, Vector3 endValue, float duration)
        {
            return Play(() => transform.DOLocalMove(endValue, duration));
        }

        private static IObservable<Unit> Play(Func<Tween> start)
        {
            return Observable.Create<Unit>(observer =>
            {
                var tween = start().OnComplete(() =>
                {
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                });
                // Killing a tween part way through skips its OnComplete, so a disposed stream
                // emits nothing.
                return Disposable.Create(() => tween.Kill());
            });
        }
    }
}
