// Stand-in for DOTween's engine-type tweens and shortcuts (not DOTween): tweens of Vector2/Color values and of a
// Transform's position, scale and rotation, on the UnityEngine stand-in's values.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode { FastBeyond360 }

    public static partial class DOTween
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

        public static Tweener To(Func<Vector2> getter, Action<Vector2> setter, Vector2 endValue, float duration)
            => new ValueTweener<Vector2>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);

        /// <summary>Tweens only the alpha of a color.</summary>
        public static Tweener ToAlpha(Func<Color> getter, Action<Color> setter, float endValue, float duration)
            => new ValueTweener<float>(() => getter().a, a => { var c = getter(); c.a = a; setter(c); }, endValue, duration, (a, b, t) => a + (b - a) * t);

        internal static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
            => new ValueTweener<Vector3>(getter, setter, endValue, duration, Lerp);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
            => DOTween.To(() => target.position, v => target.position = v, endValue, duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
            => DOTween.To(() => target.localPosition, v => target.localPosition = v, endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration);

        /// <summary>
        /// Turns the Euler angles to the end value (FastBeyond360: the full way, past 360). The Transform stand-in
        /// holds no rotation (the game reads none), so the angles are held by the tween; it runs its time and callbacks.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            var angles = Vector3.zero;
            return DOTween.To(() => angles, v => angles = v, endValue, duration);
        }

        /// <summary>Shakes the position around where it starts, less and less, and puts it back at the end.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping)
        {
            var random = new System.Random();
            return new ValueTweener<Vector3>(() => target.position, v => target.position = v, default, duration, (start, _, t) =>
            {
                if (t >= 1) return start;
                var angle = random.NextDouble() * 2 * Math.PI;
                var offset = new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0) * (strength * (1 - t));
                if (snapping) offset = new Vector3((float)Math.Round(offset.x), (float)Math.Round(offset.y), 0);
                return start + offset;
            }).SetEase(Ease.Linear);
        }
    }
}
