// Stand-in for UniRx's core types (not UniRx): Unit, Disposable, subjects and reactive properties.
// The subjects hand on to System.Reactive's.
using System;
using System.Collections.Generic;
using Rx = System.Reactive.Subjects;

namespace UniRx
{
    public struct Unit
    {
        public static readonly Unit Default = new Unit();
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = System.Reactive.Disposables.Disposable.Empty;
        public static IDisposable Create(Action disposeAction) => System.Reactive.Disposables.Disposable.Create(disposeAction);
    }

    /// <summary>A subject that hands its work on to a System.Reactive subject.</summary>
    public abstract class SubjectBase<T> : IObserver<T>, IObservable<T>
    {
        readonly Rx.SubjectBase<T> inner;
        protected SubjectBase(Rx.SubjectBase<T> inner) { this.inner = inner; }
        public void OnNext(T value) => inner.OnNext(value);
        public void OnError(Exception error) => inner.OnError(error);
        public void OnCompleted() => inner.OnCompleted();
        public IDisposable Subscribe(IObserver<T> observer) => inner.Subscribe(observer);
    }

    public sealed class Subject<T> : SubjectBase<T>
    {
        public Subject() : base(new Rx.Subject<T>()) { }
    }

    public sealed class ReplaySubject<T> : SubjectBase<T>
    {
        public ReplaySubject() : base(new Rx.ReplaySubject<T>()) { }
    }

    public interface IReadOnlyReactiveProperty<T> : IObservable<T>
    {
        T Value { get; }
    }

    /// <summary>Holds a value; subscribers get the current value, then each change.</summary>
    public class ReactiveProperty<T> : IReadOnlyReactiveProperty<T>
    {
        readonly Rx.Subject<T> changes = new Rx.Subject<T>();
        T value;

        public T Value
        {
            get => value;
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value)) return;
                this.value = value;
                changes.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            observer.OnNext(value);
            return changes.Subscribe(observer);
        }
    }

    /// <summary>Follows a source: holds its latest value, subscribers get it, then each change.</summary>
    public class ReadOnlyReactiveProperty<T> : IReadOnlyReactiveProperty<T>
    {
        readonly Rx.Subject<T> changes = new Rx.Subject<T>();
        bool hasValue;
        T value;

        public ReadOnlyReactiveProperty(IObservable<T> source)
        {
            source.Subscribe(new System.Reactive.AnonymousObserver<T>(x =>
            {
                if (hasValue && EqualityComparer<T>.Default.Equals(value, x)) return;
                value = x;
                hasValue = true;
                changes.OnNext(x);
            }, changes.OnError, changes.OnCompleted));
        }

        public T Value => value;

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (hasValue) observer.OnNext(value);
            return changes.Subscribe(observer);
        }
    }
}
