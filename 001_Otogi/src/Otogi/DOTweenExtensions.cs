using System;
using DG.Tweening;
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// DOTween's tweens as observables: each runs its tween on subscription, gives one Unit when the tween
    /// completes and then completes; disposing the subscription kills the tween.
    /// </summary>
    public static class DOTweenExtensions
    {
        public static IObservable<Unit> DOScaleObservable(this Transform target, float endValue, float duration)
        {
            return target.DOScaleObservable(new Vector3(endValue, endValue, endValue), duration);
        }

        public static IObservable<Unit> DOScaleObservable(this Transform target, Vector3 endValue, float duration)
        {
            return ToObservable(() => target.DOScale(endValue, duration));
        }

        public static IObservable<Unit> DOLocalMoveObservable(this Transform target, Vector3 endValue, float duration)
        {
            return ToObservable(() => target.DOLocalMove(endValue, duration));
        }

        /// <summary>Fades the color's alpha from its current value to endValue.</summary>
        public static IObservable<Unit> ToAlphaObservable(Func<Color> getter, Action<Color> setter, float endValue, float duration)
        {
            return ToObservable(() => DOTween.ToAlpha(getter, setter, endValue, duration));
        }

        /// <summary>Sets the color's alpha to fromValue and fades it back to the alpha it had.</summary>
        public static IObservable<Unit> FromAlphaObservable(Func<Color> getter, Action<Color> setter, float fromValue, float duration)
        {
            return ToObservable(() =>
            {
                var color = getter();
                var endValue = color.a;
                color.a = fromValue;
                setter(color);
                return DOTween.ToAlpha(getter, setter, endValue, duration);
            });
        }

        static IObservable<Unit> ToObservable(Func<Tween> start)
        {
            return Observable.Create<Unit>(observer =>
            {
                var tween = start().OnComplete(() =>
                {
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                });
                return Disposable.Create(tween.Kill);
            });
        }
    }
}
