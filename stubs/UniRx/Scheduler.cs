// Stand-in for UniRx's schedulers (not UniRx). The main-thread schedulers run their work in the
// frame loop of UnityEngine.StandIn.Player, on its simulated clock; ThreadPool hands on to System.Reactive's.
using System;
using System.Collections.Generic;
using RxScheduler = System.Reactive.Concurrency.Scheduler;
using IRxScheduler = System.Reactive.Concurrency.IScheduler;
using UnityEngine.StandIn;

namespace UniRx
{
    public static class Scheduler
    {
        public static readonly FrameScheduler MainThread = new FrameScheduler(false);
        public static readonly FrameScheduler MainThreadEndOfFrame = new FrameScheduler(true);
        public static readonly SchedulerBase ThreadPool = new HandOnScheduler(System.Reactive.Concurrency.ThreadPoolScheduler.Instance);
    }

    /// <summary>A System.Reactive scheduler that also takes a plain action, as UniRx's schedulers do.</summary>
    public abstract class SchedulerBase : IRxScheduler
    {
        public IDisposable Schedule(Action action) => RxScheduler.Schedule(this, action);
        public abstract DateTimeOffset Now { get; }
        public IDisposable Schedule<TState>(TState state, Func<IRxScheduler, TState, IDisposable> action) => Schedule(state, TimeSpan.Zero, action);
        public IDisposable Schedule<TState>(TState state, DateTimeOffset dueTime, Func<IRxScheduler, TState, IDisposable> action) => Schedule(state, dueTime - Now, action);
        public abstract IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IRxScheduler, TState, IDisposable> action);
    }

    sealed class HandOnScheduler : SchedulerBase
    {
        readonly IRxScheduler inner;
        public HandOnScheduler(IRxScheduler inner) { this.inner = inner; }
        public override DateTimeOffset Now => inner.Now;
        public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IRxScheduler, TState, IDisposable> action)
            => inner.Schedule(state, dueTime, (_, s) => action(this, s));
    }

    /// <summary>Runs work on the main thread in the Update (or end-of-frame) phase once the simulated clock reaches its time.</summary>
    public sealed class FrameScheduler : SchedulerBase
    {
        sealed class Item : IDisposable
        {
            public double Due; public long Order; public Action Run; public bool Cancelled;
            public void Dispose() => Cancelled = true;
        }

        readonly List<Item> items = new List<Item>();
        long order;

        public FrameScheduler(bool endOfFrame)
        {
            if (endOfFrame) Player.EndOfFrame += Tick; else Player.Update += Tick;
        }

        /// <summary>
        /// Now reads the simulated clock (Player.StartedAt plus Player.Time seconds), unlike UniRx,
        /// whose main-thread scheduler gives the wall clock's current UTC time; so timers, delays
        /// and ThrottleFirst follow the frame loop's time.
        /// </summary>
        public override DateTimeOffset Now => new DateTimeOffset(Player.StartedAt).AddSeconds(Player.Time);

        public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IRxScheduler, TState, IDisposable> action)
        {
            var inner = new System.Reactive.Disposables.SingleAssignmentDisposable();
            var item = new Item { Due = Player.Time + Math.Max(0, dueTime.TotalSeconds) - 1e-4 };
            item.Run = () => inner.Disposable = action(this, state);
            lock (items) { item.Order = order++; items.Add(item); }
            return System.Reactive.Disposables.Disposable.Create(() => { item.Dispose(); inner.Dispose(); });
        }

        void Tick()
        {
            List<Item> due;
            lock (items)
            {
                due = items.FindAll(i => i.Cancelled || i.Due <= Player.Time);
                items.RemoveAll(due.Contains);
            }
            due.Sort((a, b) => a.Due != b.Due ? a.Due.CompareTo(b.Due) : a.Order.CompareTo(b.Order));
            foreach (var item in due)
            {
                if (item.Cancelled) continue;
                try { item.Run(); }
                catch (Exception e) { UnityEngine.Debug.LogException(e); }
            }
        }
    }
}
