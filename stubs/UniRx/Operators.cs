// Stand-in for UniRx.Operators' bases for hand-written operators (not UniRx).
using System;
using System.Threading;

namespace UniRx.Operators
{
    /// <summary>An observable whose subscription runs SubscribeCore with a disposable that cancels it.</summary>
    public abstract class OperatorObservableBase<T> : IObservable<T>
    {
        readonly bool isRequiredSubscribeOnCurrentThread;

        protected OperatorObservableBase(bool isRequiredSubscribeOnCurrentThread)
        {
            this.isRequiredSubscribeOnCurrentThread = isRequiredSubscribeOnCurrentThread;
        }

        public bool IsRequiredSubscribeOnCurrentThread() => isRequiredSubscribeOnCurrentThread;

        public IDisposable Subscribe(IObserver<T> observer)
        {
            // The flag set in the constructor is not read here: SubscribeCore runs at once on
            // every call, where UniRx's Subscribe, with the flag set, may queue it on the
            // current-thread scheduler.
            var subscription = new System.Reactive.Disposables.SingleAssignmentDisposable();
            subscription.Disposable = SubscribeCore(observer, subscription);
            return subscription;
        }

        protected abstract IDisposable SubscribeCore(IObserver<T> observer, IDisposable cancel);
    }

    /// <summary>An observer that passes on to `observer`; once disposed it passes nothing on and cancels.</summary>
    public abstract class OperatorObserverBase<TSource, TResult> : IDisposable, IObserver<TSource>
    {
        protected internal volatile IObserver<TResult> observer;
        IDisposable cancel;

        protected OperatorObserverBase(IObserver<TResult> observer, IDisposable cancel)
        {
            this.observer = observer;
            this.cancel = cancel;
        }

        public abstract void OnNext(TSource value);
        public abstract void OnError(Exception error);
        public abstract void OnCompleted();

        public void Dispose()
        {
            observer = NoObserver.Instance;
            Interlocked.Exchange(ref cancel, null)?.Dispose();
        }

        sealed class NoObserver : IObserver<TResult>
        {
            public static readonly NoObserver Instance = new NoObserver();
            public void OnNext(TResult value) { }
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }
    }
}
