// Stand-in for DOTween's engine-type tweens and shortcuts (not DOTween): tweens of Vector2/Color values and of a
// Transform's position, scale and rotation, a RectTransform's size and anchored position, a Graphic's alpha,
// on the UnityEngine stand-in's values. DOKill kills the tweens that shortcuts started on a component.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode { FastBeyond360 }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    public static partial class DOTween
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

        public static Tweener To(Func<Vector2> getter, Action<Vector2> setter, Vector2 endValue, float duration)
            => new ValueTweener<Vector2>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);

        /// <summary>Tweens only the alpha of a color.</summary>
        public static Tweener ToAlpha(Func<Color> getter, Action<Color> setter, float endValue, float duration)
            => new ValueTweener<float>(() => getter().a, a => { var c = getter(); c.a = a; setter(c); }, endValue, duration, (a, b, t) => a + (b - a) * t);

        public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration)
            => new ValueTweener<Color>(getter, setter, endValue, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t));

        internal static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
            => new ValueTweener<Vector3>(getter, setter, endValue, duration, Lerp, (a, b) => a + b);

        /// <summary>A tween of one axis of a vector (the others keep their values as they are then).</summary>
        /// <summary>(snapping: to whole numbers.)</summary>
        internal static Tweener ToAxis(Func<Vector3> getter, Action<Vector3> setter, int axis, float endValue, float duration, bool snapping = false)
            => new ValueTweener<float>(() => Axis(getter(), axis), v => setter(WithAxis(getter(), axis, snapping ? (float)Math.Round(v) : v)), endValue, duration,
                (a, b, t) => a + (b - a) * t, (a, b) => a + b);

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        static Vector3 WithAxis(Vector3 v, int axis, float value)
        {
            if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value;
            return v;
        }

        internal static T On<T>(this T tween, object target) where T : Tween { tween.target = target; return tween; }
    }

    public static class ShortcutExtensions
    {
        /// <summary>Kills the playing tweens that a shortcut started on this component; returns how many.</summary>
        public static int DOKill(this Component target) => TweenRunner.Kill(target);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
            => DOTween.ToAxis(() => target.position, v => target.position = v, 1, endValue, duration).On(target);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
            => DOTween.ToAxis(() => target.localPosition, v => target.localPosition = v, 0, endValue, duration).On(target);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => DOTween.ToAxis(() => target.localPosition, v => target.localPosition = v, 1, endValue, duration, snapping).On(target);

        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
            => DOTween.ToAxis(() => target.localScale, v => target.localScale = v, 1, endValue, duration).On(target);

        /// <summary>Moves to the end value in `numJumps` hops of `jumpPower` height (a negative power hops down).</summary>
        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            var sequence = DOTween.Sequence().On(target);
            var hops = Math.Max(1, numJumps);
            Vector3 start = default;
            var move = new ValueTweener<float>(() => 0f, t =>
            {
                var y = jumpPower * (float)Math.Abs(Math.Sin(Math.PI * hops * t));
                target.localPosition = start + (endValue - start) * t + new Vector3(0, y, 0);
            }, 1f, duration, (a, b, t) => a + (b - a) * t).SetEase(Ease.Linear);
            sequence.AppendCallback(() => start = target.localPosition).Append(move);
            return sequence;
        }

        /// <summary>Moves through the points in turn, at an even speed (the path is drawn straight between them, so a
        /// curve's resolution changes nothing).</summary>
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            Vector3 start = default;
            return new ValueTweener<float>(() => { start = target.localPosition; return 0f; }, t =>
            {
                var points = new Vector3[path.Length + 1];
                points[0] = start;
                path.CopyTo(points, 1);
                var lengths = new float[path.Length];
                float total = 0;
                for (var i = 0; i < path.Length; i++) total += lengths[i] = Length(points[i + 1] - points[i]);
                var at = t * total;
                for (var i = 0; i < path.Length; i++)
                {
                    if (at <= lengths[i] || i == path.Length - 1)
                    {
                        target.localPosition = Lerp(points[i], points[i + 1], lengths[i] > 0 ? Math.Min(1, at / lengths[i]) : 1);
                        return;
                    }
                    at -= lengths[i];
                }
            }, 1f, duration, (a, b, t) => a + (b - a) * t).SetEase(Ease.Linear).On(target);
        }

        static float Length(Vector3 v) => (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

        /// <summary>Shakes the scale around where it starts, less and less (if fadeOut), and puts it back at the end.</summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            var random = new System.Random();
            return new ValueTweener<Vector3>(() => target.localScale, v => target.localScale = v, default, duration, (start, _, t) =>
            {
                if (t >= 1) return start;
                var amount = strength * (fadeOut ? 1 - t : 1) * (float)(random.NextDouble() * 2 - 1);
                return start + new Vector3(amount, amount, 0);
            }).SetEase(Ease.Linear).On(target);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
            => DOTween.To(() => target.sizeDelta, v => target.sizeDelta = v, endValue, duration).On(target);

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
            => DOTween.ToAxis(() => target.anchoredPosition, v => target.anchoredPosition = v, 0, endValue, duration, snapping).On(target);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
            => DOTween.ToAxis(() => target.anchoredPosition, v => target.anchoredPosition = v, 1, endValue, duration).On(target);

        /// <summary>Tweens the alpha of an Image's or a Text's color.</summary>
        public static Tweener DOFade(this UnityEngine.UI.Graphic target, float endValue, float duration)
            => DOTween.ToAlpha(() => target.color, c => target.color = c, endValue, duration).On(target);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
            => DOTween.To(() => target.position, v => target.position = v, endValue, duration).On(target);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
            => DOTween.To(() => target.localPosition, v => target.localPosition = v, endValue, duration).On(target);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration).On(target);

        /// <summary>
        /// Turns the Euler angles to the end value (FastBeyond360: the full way, past 360). The Transform stand-in
        /// holds no rotation (the game reads none), so the angles are held by the tween; it runs its time and callbacks.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            var angles = Vector3.zero;
            return DOTween.To(() => angles, v => angles = v, endValue, duration);
        }

        /// <summary>Shakes the position around where it starts, less and less (or evenly, without fadeOut), and puts it back at the end.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut = true)
        {
            var random = new System.Random();
            return new ValueTweener<Vector3>(() => target.position, v => target.position = v, default, duration, (start, _, t) =>
            {
                if (t >= 1) return start;
                var angle = random.NextDouble() * 2 * Math.PI;
                var offset = new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0) * (strength * (fadeOut ? 1 - t : 1));
                if (snapping) offset = new Vector3((float)Math.Round(offset.x), (float)Math.Round(offset.y), 0);
                return start + offset;
            }).SetEase(Ease.Linear);
        }
    }
}
