// Stand-in for UniRx's core types (not UniRx): Unit, Disposable, subjects and reactive properties.
// The subjects hand on to System.Reactive's.
using System;
using System.Collections.Generic;
using Rx = System.Reactive.Subjects;

namespace UniRx
{
    [Serializable]
    public struct Unit : IEquatable<Unit>
    {
        public static readonly Unit Default = new Unit();
        public bool Equals(Unit other) => true;
        public override bool Equals(object obj) => obj is Unit;
        public override int GetHashCode() => 0;
        public override string ToString() => "()";
        public static bool operator ==(Unit a, Unit b) => true;
        public static bool operator !=(Unit a, Unit b) => false;
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = System.Reactive.Disposables.Disposable.Empty;
        public static IDisposable Create(Action disposeAction) => System.Reactive.Disposables.Disposable.Create(disposeAction);
    }

    /// <summary>A subject that hands its work on to a System.Reactive subject.</summary>
    public abstract class SubjectBase<T> : IObserver<T>, IObservable<T>, IDisposable
    {
        readonly Rx.SubjectBase<T> inner;
        protected SubjectBase(Rx.SubjectBase<T> inner) { this.inner = inner; }
        public bool HasObservers => inner.HasObservers;
        public void OnNext(T value) => inner.OnNext(value);
        public void OnError(Exception error) => inner.OnError(error);
        public void OnCompleted() => inner.OnCompleted();
        public IDisposable Subscribe(IObserver<T> observer) => inner.Subscribe(observer);
        public void Dispose() => inner.Dispose();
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
    public class ReactiveProperty<T> : IReadOnlyReactiveProperty<T>, IDisposable
    {
        readonly Rx.Subject<T> changes = new Rx.Subject<T>();
        T value;

        public ReactiveProperty() { }
        public ReactiveProperty(T initialValue) { value = initialValue; }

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

        public void Dispose() => changes.OnCompleted();
        public override string ToString() => value == null ? "(null)" : value.ToString();
    }

    /// <summary>Follows a source: holds its latest value, subscribers get it, then each change.</summary>
    public class ReadOnlyReactiveProperty<T> : IReadOnlyReactiveProperty<T>, IDisposable
    {
        readonly Rx.Subject<T> changes = new Rx.Subject<T>();
        readonly IDisposable sourceSubscription;
        bool hasValue;
        T value;

        public ReadOnlyReactiveProperty(IObservable<T> source)
        {
            sourceSubscription = source.Subscribe(new System.Reactive.AnonymousObserver<T>(x =>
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

        public void Dispose() => sourceSubscription.Dispose();
    }
}
