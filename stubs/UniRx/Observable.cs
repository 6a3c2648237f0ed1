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

        public static IObservable<T[]> WhenAll<T>(IEnumerable<IObservable<T>> sources) => WhenAll(sources.ToArray());
        public static IObservable<Unit> WhenAll(params IObservable<Unit>[] sources) => WhenAll<Unit>(sources).AsUnitObservable();
        public static IObservable<Unit> WhenAll(IEnumerable<IObservable<Unit>> sources) => WhenAll(sources.ToArray());

        // Operators
        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector) => Rx.Select(source, selector);
        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, Func<T, IObservable<TR>> selector) => Rx.SelectMany(source, selector);
        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) => Rx.Where(source, predicate);
        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext) => Rx.Do(source, onNext);
        public static IObservable<T> Take<T>(this IObservable<T> source, int count) => Rx.Take(source, count);
        public static IObservable<T> Last<T>(this IObservable<T> source) => Rx.LastAsync(source);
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
    }
}
