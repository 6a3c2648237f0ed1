// Stand-in for DOTween (DG.Tweening), not DOTween: tweens and sequences that advance with the simulated clock of
// UnityEngine.StandIn.Player's frame loop, set their target values through setters and run their callbacks.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace DG.Tweening
{
    public enum Ease { Linear, InSine, OutSine, OutQuad, InExpo, OutExpo, InBack, OutBack, OutBounce }
    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal float delay, duration, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal Action onComplete, onStart;
        internal bool started, completed, killed, sequenced, paused;
        /// <summary>What the tween moves (a shortcut's component), for DOKill.</summary>
        internal object target;

        internal Tween(float duration)
        {
            this.duration = Math.Max(0, duration);
            TweenRunner.Add(this);
        }

        internal float FullDuration => delay + duration * Math.Max(1, loops);

        /// <summary>Moves the tween to a time since it began (its delay included).</summary>
        internal void Goto(float to)
        {
            if (killed || completed) return;
            position = to;
            if (to < delay) return;
            if (!started) { started = true; Startup(); onStart?.Invoke(); }
            var t = to - delay;
            if (loops >= 0 && t >= duration * Math.Max(1, loops))
            {
                Render(Math.Max(1, loops) - 1, 1f);
                completed = true;
                onComplete?.Invoke();
                return;
            }
            var loop = duration > 0 ? (int)(t / duration) : 0;
            Render(loop, duration > 0 ? (t - loop * duration) / duration : 1f);
        }

        void Render(int loop, float p)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1 - p;
            Apply(p, loop);
        }

        internal virtual void Startup() { }
        internal virtual void MakeFrom() { }
        internal virtual void MakeRelative() { }
        internal abstract void Apply(float p, int loop);

        public void Complete()
        {
            if (loops >= 0) Goto(FullDuration);
        }

        public void Kill() => killed = true;

        /// <summary>Plays the tween again from its beginning (from the same start values).</summary>
        public void Restart()
        {
            if (killed) return;
            position = 0;
            completed = paused = false;
            TweenRunner.Add(this);
            Goto(0);
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener(float duration) : base(duration) { }
    }

    /// <summary>A tweener of one value between the getter's value at its start and an end value.</summary>
    sealed class ValueTweener<T> : Tweener
    {
        readonly Func<T> getter;
        readonly Action<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> add;
        T start, end;
        bool hasStart, relative;

        public ValueTweener(Func<T> getter, Action<T> setter, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add = null) : base(duration)
        {
            this.getter = getter; this.setter = setter; this.end = end; this.lerp = lerp; this.add = add;
        }

        /// <summary>Takes the start value once (a restart plays from the same one); a relative end is an offset from it.</summary>
        internal override void Startup()
        {
            if (hasStart) return;
            hasStart = true;
            start = getter();
            if (relative && add != null) end = add(start, end);
        }

        internal override void MakeRelative() => relative = true;

        /// <summary>From(): jumps to the end value now and tweens back to the value the target had.</summary>
        internal override void MakeFrom()
        {
            hasStart = true;
            start = end;
            end = getter();
            setter(start);
        }

        internal override void Apply(float p, int loop) => setter(lerp(start, end, Eases.Evaluate(ease, p)));
    }

    sealed class CallbackTween : Tween
    {
        public CallbackTween(Action callback) : base(0) { onComplete = callback; }
        internal override void Apply(float p, int loop) { }
    }

    /// <summary>Plays its tweens one after another (Append) or together with the last appended (Join).</summary>
    public sealed class Sequence : Tween
    {
        readonly List<(float start, Tween tween)> items = new List<(float, Tween)>();
        float lastStart;

        internal Sequence() : base(0) { ease = Ease.Linear; }

        internal Sequence Add(Tween tween, float start)
        {
            tween.sequenced = true;
            items.Add((start, tween));
            duration = Math.Max(duration, start + tween.FullDuration);
            return this;
        }

        public Sequence Append(Tween t) { lastStart = duration; return Add(t, lastStart); }
        public Sequence Join(Tween t) => Add(t, lastStart);
        public Sequence AppendCallback(Action callback) => Add(new CallbackTween(callback), duration);
        public Sequence AppendInterval(float interval) { duration += Math.Max(0, interval); return this; }

        internal override void Apply(float p, int loop)
        {
            var time = p * duration;
            foreach (var (start, tween) in items.ToArray())
                if (time >= start) tween.Goto(time - start);
        }
    }

    public static partial class DOTween
    {
        public static Sequence Sequence() => new Sequence();
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
            => new ValueTweener<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
        public static Tweener To(Func<long> getter, Action<long> setter, long endValue, float duration)
            => new ValueTweener<long>(getter, setter, endValue, duration, (a, b, t) => (long)Math.Round(a + (b - a) * (double)t));
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween => t.SetLoops(loops, LoopType.Restart);
        public static T OnComplete<T>(this T t, Action action) where T : Tween { t.onComplete = action; return t; }
        public static T OnStart<T>(this T t, Action action) where T : Tween { t.onStart = action; return t; }
        /// <summary>Keeps the tween after it completes, so that it can be restarted (every tween here can be).</summary>
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween => t;
        /// <summary>The end value is an offset from the start value (for tweens of numbers and vectors).</summary>
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            if (isRelative) t.MakeRelative();
            return t;
        }
        public static T From<T>(this T t) where T : Tweener { t.MakeFrom(); return t; }
        public static T Pause<T>(this T t) where T : Tween { t.paused = true; return t; }
        public static T Play<T>(this T t) where T : Tween { t.paused = false; return t; }
    }

    /// <summary>Advances the playing tweens in each frame's Update.</summary>
    static class TweenRunner
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static TweenRunner() => Player.Update += Tick;

        public static void Add(Tween tween)
        {
            if (!tweens.Contains(tween)) tweens.Add(tween);
        }

        /// <summary>Kills the playing tweens of that target; returns how many.</summary>
        public static int Kill(object target)
        {
            var n = 0;
            foreach (var t in tweens)
                if (!t.killed && !t.completed && ReferenceEquals(t.target, target)) { t.killed = true; n++; }
            return n;
        }

        static void Tick()
        {
            foreach (var tween in tweens.ToArray())
            {
                if (!tween.sequenced && !tween.killed && !tween.completed && !tween.paused)
                {
                    try { tween.Goto(tween.position + Player.FrameTime); }
                    catch (Exception e) { tween.killed = true; UnityEngine.Debug.LogException(e); }
                }
            }
            tweens.RemoveAll(t => t.sequenced || t.killed || t.completed);
        }
    }

    static class Eases
    {
        public static float Evaluate(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
                default: return t * (2 - t);
            }
        }
    }
}

// The game imports DG.Tweening.Core and uses nothing from it; an empty namespace is not kept in the assembly.
namespace DG.Tweening.Core
{
    internal static class NamespaceMarker { }
}
