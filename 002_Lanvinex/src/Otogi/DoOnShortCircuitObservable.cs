/*
 * Wraps a source sequence and runs a callback when the source completes without having emitted any
 * value, while values and errors pass through unchanged. SubscribeCore builds a per-subscription
 * DoOnShortCircuit observer that subscribes to the source and records whether OnNext was seen.
 * Only OnCompleted looks at that flag.
 */
using System;
using UniRx;
using UniRx.Operators;

namespace Otogi
{
    /// <summary>
    /// ObservableのSubscribeされる前にIObservableが終了した場合に実行されるクラス
    /// 正直、特殊な処理のためにつくったものなので…
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DoOnShortCircuitObservable<T> : OperatorObservableBase<T>
    {
        readonly IObservable<T> source;
        readonly Action onCompleted;

        public DoOnShortCircuitObservable(IObservable<T> source, Action onCompleted)
            : base(source.IsRequiredSubscribeOnCurrentThread())
        {
            this.source = source;
            this.onCompleted = onCompleted;
        }

        protected override IDisposable SubscribeCore(IObserver<T> observer, IDisposable cancel)
        {
            return new DoOnShortCircuit(this, observer, cancel).Run();
        }

        private class DoOnShortCircuit : OperatorObserverBase<T, T>
        {
            readonly DoOnShortCircuitObservable<T> parent;
            /// <summary>
            /// Set on the first value and never cleared, so a single OnNext suppresses the callback
            /// for this subscription.
            /// </summary>
            bool wasNextCalled;

            public DoOnShortCircuit(DoOnShortCircuitObservable<T> parent, IObserver<T> observer, IDisposable cancel) : base(observer, cancel)
            {
                this.parent = parent;
                this.wasNextCalled = false;
            }

            public IDisposable Run()
            {
                return parent.source.Subscribe(this);
            }

            public override void OnNext(T value)
            {
                this.wasNextCalled = true;
                observer.OnNext(value);
            }

            public override void OnError(Exception error)
            {
                try { observer.OnError(error); }
                finally { this.Dispose(); }
            }

            public override void OnCompleted()
            {
                try
                {
                    // Example: a source that completes at once, such as Observable.Empty, arrives
                    // here with the flag false and fires the callback; a source that emitted one
                    // value and then completed skips it.
                    if(!this.wasNextCalled)
                    {
                        parent.onCompleted();
                    }
                }
                catch (Exception ex)
                {
                    // If the callback throws, the downstream observer receives that exception as
                    // OnError instead of OnCompleted, and the return keeps it from also being
                    // completed.
                    observer.OnError(ex);
                    this.Dispose();
                    return;
                }
                try { observer.OnCompleted(); }
                finally { this.Dispose(); }
            }
        }
    }
}
