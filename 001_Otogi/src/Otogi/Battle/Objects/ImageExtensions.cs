/*
 * Tweens an Image's fill amount and exposes the end of the tween as an observable.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    public static class ImageExtensions
    {
        /// <summary>
        /// ゲージ（fillAmount）を duration 秒かけて endValue まで動かす、動き終わったら流れる
        /// </summary>
        public static IObservable<Unit> FillAnimation(this Image image, float endValue, float duration)
        {
            // Defer runs the tween only when subscribed, once per subscription. The ReplaySubject
            // lets a subscriber that attaches after the tween has ended still receive the signal.
            return Observable.Defer(() =>
            {
                var done = new ReplaySubject<Unit>();
                DOTween.To(() => image.fillAmount, value => image.fillAmount = value, endValue, duration)
                    .OnComplete(() =>
                    {
                        done.OnNext(Unit.Default);
                        done.OnCompleted();
                    });
                return done;
            });
        }
    }
}
