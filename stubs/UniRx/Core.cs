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

    public interface ISubject<T> : IObserver<T>, IObservable<T> { }

    /// <summary>A subject that hands its work on to a System.Reactive subject.</summary>
    public abstract class SubjectBase<T> : ISubject<T>, IDisposable
    {
        readonly Rx.SubjectBase<T> inner;
        protected SubjectBase(Rx.SubjectBase<T> inner) { this.inner = inner; }
        public void OnNext(T value) => inner.OnNext(value);
        public void OnError(Exception error) => inner.OnError(error);
        public void OnCompleted() => inner.OnCompleted();
        public IDisposable Subscribe(IObserver<T> observer) => inner.Subscribe(observer);
        public bool HasObservers => inner.HasObservers;
        public void Dispose() => inner.Dispose();
    }

    public sealed class Subject<T> : SubjectBase<T>
    {
        public Subject() : base(new Rx.Subject<T>()) { }
    }

    public sealed class ReplaySubject<T> : SubjectBase<T>
    {
        public ReplaySubject() : base(new Rx.ReplaySubject<T>()) { }
        public ReplaySubject(int bufferSize) : base(new Rx.ReplaySubject<T>(bufferSize)) { }
    }

    /// <summary>Holds its latest value; a subscriber gets it first.</summary>
    public sealed class BehaviorSubject<T> : SubjectBase<T>
    {
        public BehaviorSubject(T defaultValue) : base(new Rx.BehaviorSubject<T>(defaultValue)) { }
    }

    /// <summary>Disposables disposed together (Clear disposes and forgets them; after Dispose an added one is disposed at once).</summary>
    public sealed class CompositeDisposable : ICollection<IDisposable>, IDisposable
    {
        readonly List<IDisposable> items = new List<IDisposable>();

        public bool IsDisposed { get; private set; }
        public int Count => items.Count;
        public bool IsReadOnly => false;

        public void Add(IDisposable item)
        {
            if (IsDisposed) item.Dispose(); else items.Add(item);
        }

        public bool Remove(IDisposable item)
        {
            if (!items.Remove(item)) return false;
            item.Dispose();
            return true;
        }

        public void Clear()
        {
            var all = items.ToArray();
            items.Clear();
            foreach (var d in all) d.Dispose();
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            Clear();
        }

        public bool Contains(IDisposable item) => items.Contains(item);
        public void CopyTo(IDisposable[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);
        public IEnumerator<IDisposable> GetEnumerator() => items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public interface IReadOnlyReactiveProperty<T> : IObservable<T>
    {
        T Value { get; }
    }

    /// <summary>Holds a value; subscribers get the current value, then each change.</summary>
    public class ReactiveProperty<T> : IReadOnlyReactiveProperty<T>
    {
        /// <summary>
        /// Unlike UniRx's ReactiveProperty, this one has no Dispose, and nothing here ever
        /// completes this subject, so subscribers never get OnCompleted from it.
        /// </summary>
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

    public class BoolReactiveProperty : ReactiveProperty<bool>
    {
        public BoolReactiveProperty() { }
        public BoolReactiveProperty(bool initialValue) : base(initialValue) { }
    }

    public class IntReactiveProperty : ReactiveProperty<int>
    {
        public IntReactiveProperty() { }
        public IntReactiveProperty(int initialValue) : base(initialValue) { }
    }
}
