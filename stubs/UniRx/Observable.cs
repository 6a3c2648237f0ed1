// Stand-in for UniRx's Observable (not UniRx): its factories and operators hand on to System.Reactive's;
// the time-based ones run on Scheduler.MainThread (the frame loop's simulated clock).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniRx.Operators;
using UnityEngine.StandIn;
using Rx = System.Reactive.Linq.Observable;
using RxTasks = System.Reactive.Threading.Tasks.TaskObservableExtensions;

namespace UniRx
{
    public enum FrameCountType { Update }

    public static partial class Observable
    {
        // Factories
        public static IObservable<T> Return<T>(T value) => Rx.Return(value);
        public static IObservable<Unit> ReturnUnit() => Rx.Return(Unit.Default);
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe) => Rx.Create(subscribe);
        public static IObservable<T> Defer<T>(Func<IObservable<T>> observableFactory) => Rx.Defer(observableFactory);
        public static IObservable<long> Timer(TimeSpan dueTime) => Rx.Timer(dueTime, Scheduler.MainThread);
        public static IObservable<long> Timer(TimeSpan dueTime, TimeSpan period) => Rx.Timer(dueTime, period, Scheduler.MainThread);
        public static IObservable<long> Interval(TimeSpan period) => Rx.Interval(period, Scheduler.MainThread);
        public static IObservable<T> Merge<T>(params IObservable<T>[] sources) => Rx.Merge(sources);
        public static IObservable<T> Merge<T>(this IEnumerable<IObservable<T>> sources) => Rx.Merge(sources);
        public static IObservable<T> Merge<T>(this IObservable<T> first, params IObservable<T>[] seconds) => Rx.Merge(new[] { first }.Concat(seconds));
        public static IObservable<T> Empty<T>() => Rx.Empty<T>();
        public static IObservable<T> Throw<T>(Exception error) => Rx.Throw<T>(error);

        /// <summary>Emits the frame count in each frame's Update.</summary>
        public static IObservable<long> EveryUpdate()
        {
            return Rx.Create<long>(observer =>
            {
                Action tick = () => observer.OnNext(Player.FrameCount);
                Player.Update += tick;
                return Disposable.Create(() => Player.Update -= tick);
            });
        }

        /// <summary>Emits 0 in the Update of the frame `dueTimeFrameCount` frames on, then completes.</summary>
        public static IObservable<long> TimerFrame(int dueTimeFrameCount)
        {
            return Rx.Create<long>(observer =>
            {
                var frame = Player.FrameCount + Math.Max(0, dueTimeFrameCount);
                Action tick = null;
                tick = () =>
                {
                    if (Player.FrameCount < frame) return;
                    Player.Update -= tick;
                    observer.OnNext(0);
                    observer.OnCompleted();
                };
                Player.Update += tick;
                return Disposable.Create(() => Player.Update -= tick);
            });
        }

        /// <summary>Passes each value on `frameCount` frames later (in that frame's Update); completion waits for the values before it.</summary>
        public static IObservable<T> DelayFrame<T>(this IObservable<T> source, int frameCount, FrameCountType frameCountType = FrameCountType.Update)
        {
            return Rx.Concat(Rx.Select(source, value => Rx.Select(TimerFrame(frameCount), _ => value)));
        }

        /// <summary>Emits once in the next frame's Update, then completes.</summary>
        public static IObservable<Unit> NextFrame(FrameCountType frameCountType = FrameCountType.Update)
        {
            return Rx.Create<Unit>(observer =>
            {
                var frame = Player.FrameCount + 1;
                Action tick = null;
                tick = () =>
                {
                    if (Player.FrameCount < frame) return;
                    Player.Update -= tick;
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                };
                Player.Update += tick;
                return Disposable.Create(() => Player.Update -= tick);
            });
        }

        /// <summary>Waits for every source to complete and emits their last values (default where none) together.</summary>
        public static IObservable<T[]> WhenAll<T>(params IObservable<T>[] sources)
        {
            if (sources.Length == 0) return Rx.Return(new T[0]);
            return Rx.Select(Rx.Zip(sources.Select(s => Rx.LastOrDefaultAsync(s))), list => list.ToArray());
        }

        public static IObservable<T[]> WhenAll<T>(this IEnumerable<IObservable<T>> sources) => WhenAll(sources.ToArray());
        public static IObservable<Unit> WhenAll(params IObservable<Unit>[] sources) => WhenAll<Unit>(sources).AsUnitObservable();
        public static IObservable<Unit> WhenAll(this IEnumerable<IObservable<Unit>> sources) => WhenAll(sources.ToArray());

        public static IObservable<TR> CombineLatest<T1, T2, TR>(this IObservable<T1> first, IObservable<T2> second, Func<T1, T2, TR> selector)
            => Rx.CombineLatest(first, second, selector);
        public static IObservable<TR> CombineLatest<T1, T2, T3, TR>(this IObservable<T1> first, IObservable<T2> second, IObservable<T3> third, Func<T1, T2, T3, TR> selector)
            => Rx.CombineLatest(first, second, third, selector);
        public static IObservable<IList<T>> CombineLatest<T>(this IEnumerable<IObservable<T>> sources) => Rx.CombineLatest(sources);
        public static IObservable<IList<T>> CombineLatest<T>(params IObservable<T>[] sources) => Rx.CombineLatest(sources);
        public static IObservable<TR> Zip<T1, T2, TR>(this IObservable<T1> first, IObservable<T2> second, Func<T1, T2, TR> selector)
            => Rx.Zip(first, second, selector);

        // Operators
        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector) => Rx.Select(source, selector);
        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, Func<T, IObservable<TR>> selector) => Rx.SelectMany(source, selector);
        /// <summary>For each value of the source, subscribes to `other` and passes its values on.</summary>
        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, IObservable<TR> other) => Rx.SelectMany(source, _ => other);
        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) => Rx.Where(source, predicate);
        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext) => Rx.Do(source, onNext);
        public static IObservable<T> Take<T>(this IObservable<T> source, int count) => Rx.Take(source, count);
        public static IObservable<T> Last<T>(this IObservable<T> source) => Rx.LastAsync(source);
        public static IObservable<T> First<T>(this IObservable<T> source) => Rx.FirstAsync(source);
        public static IObservable<T> SkipWhile<T>(this IObservable<T> source, Func<T, bool> predicate) => Rx.SkipWhile(source, predicate);
        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime) => Rx.Delay(source, dueTime, Scheduler.MainThread);
        public static IObservable<TR> WithLatestFrom<T, TOther, TR>(this IObservable<T> source, IObservable<TOther> other, Func<T, TOther, TR> selector)
            => Rx.WithLatestFrom(source, other, selector);

        /// <summary>When the source completes, goes on with the observable made from its last value (none if it had none).</summary>
        public static IObservable<TR> ContinueWith<T, TR>(this IObservable<T> source, Func<T, IObservable<TR>> selector)
            => Rx.SelectMany(Rx.TakeLast(source, 1), selector);

        /// <summary>Emits one Unit when the source completes (its values are dropped).</summary>
        public static IObservable<Unit> AsSingleUnitObservable<T>(this IObservable<T> source)
            => Rx.Concat(Rx.IgnoreElements(Rx.Select(source, _ => Unit.Default)), Rx.Return(Unit.Default));
        public static IObservable<T> Repeat<T>(this IObservable<T> source) => Rx.Repeat(source);
        public static IObservable<T> AsObservable<T>(this IObservable<T> source) => Rx.AsObservable(source);
        public static IObservable<Unit> AsUnitObservable<T>(this IObservable<T> source) => Rx.Select(source, _ => Unit.Default);
        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source) => Rx.ObserveOn(source, Scheduler.MainThread);
        public static IObservable<T> SubscribeOnMainThread<T>(this IObservable<T> source) => Rx.SubscribeOn(source, Scheduler.MainThread);

        /// <summary>Passes a value on, then lets none through until the time has passed on the main-thread clock.</summary>
        public static IObservable<T> ThrottleFirst<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return Rx.Defer(() =>
            {
                var open = DateTimeOffset.MinValue;
                return Rx.Where(source, _ =>
                {
                    var now = Scheduler.MainThread.Now;
                    if (now < open) return false;
                    open = now + dueTime;
                    return true;
                });
            });
        }

        public static bool IsRequiredSubscribeOnCurrentThread<T>(this IObservable<T> source)
            => !(source is OperatorObservableBase<T> o) || o.IsRequiredSubscribeOnCurrentThread();

        public static ReadOnlyReactiveProperty<T> ToReadOnlyReactiveProperty<T>(this IObservable<T> source) => new ReadOnlyReactiveProperty<T>(source);

        /// <summary>`await` of an observable: resumes with its last value once it completes.</summary>
        public static System.Reactive.Subjects.AsyncSubject<T> GetAwaiter<T>(this IObservable<T> source) => Rx.GetAwaiter(source);
    }

    public static class TaskObservableExtensions
    {
        public static Task<T> ToTask<T>(this IObservable<T> source, CancellationToken cancellation = default) => RxTasks.ToTask(source, cancellation);
        public static IObservable<T> ToObservable<T>(this Task<T> task) => RxTasks.ToObservable(task);
        public static IObservable<Unit> ToObservable(this Task task) => Rx.Select(RxTasks.ToObservable(task), _ => Unit.Default);
    }

    /// <summary>
    /// UniRx's Subscribe, for files that import UniRx but not System. Where System is imported too, System.Reactive's
    /// System.ObservableExtensions.Subscribe of the same shape is chosen (the last parameter here is optional, and C#
    /// prefers the overload that needs no default argument), so the two never clash; these hand on to it.
    /// </summary>
    public static class ObservableExtensions
    {
        public struct NotPassed { }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, NotPassed _ = default)
            => System.ObservableExtensions.Subscribe(source, onNext);

        public static IDisposable Subscribe<T>(this IObservable<T> source, NotPassed _ = default)
            => System.ObservableExtensions.Subscribe(source);
    }
}
