// Stand-in for UniRx's Unity bridge (not UniRx): coroutines as observables and awaitables (run on a hidden
// MonoBehaviour of the UnityEngine stand-in), UnityEvent as an observable, AddTo (disposed with a GameObject).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    /// <summary>Runs the coroutines that UniRx starts.</summary>
    public sealed class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher instance;

        internal static Coroutine Run(IEnumerator routine)
        {
            if (instance == null)
            {
                var go = new GameObject("MainThreadDispatcher");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<MainThreadDispatcher>();
            }
            return instance.StartCoroutine(routine);
        }
    }

    /// <summary>Disposes what was added to it when its GameObject is destroyed.</summary>
    public sealed class ObservableDestroyTrigger : MonoBehaviour
    {
        readonly List<IDisposable> disposables = new List<IDisposable>();
        bool gone;

        /// <summary>
        /// UniRx keeps this class in UniRx.Triggers and names this method AddDisposableOnDestroy,
        /// public; here the class sits in UniRx and the method is internal.
        /// </summary>
        internal void Add(IDisposable disposable)
        {
            if (gone) disposable.Dispose(); else disposables.Add(disposable);
        }

        void OnDestroy()
        {
            gone = true;
            foreach (var d in disposables) d.Dispose();
            disposables.Clear();
        }
    }

    public static partial class Observable
    {
        /// <summary>Runs the coroutine; emits when it ends (or at each yield), then completes.</summary>
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine, bool publishEveryYield = false)
        {
            return Rx.Create<Unit>(observer =>
            {
                var cancel = new System.Reactive.Disposables.BooleanDisposable();
                MainThreadDispatcher.Run(Wrap(coroutine(), observer, cancel, publishEveryYield));
                return cancel;
            });
        }

        static IEnumerator Wrap(IEnumerator routine, IObserver<Unit> observer, System.Reactive.Disposables.BooleanDisposable cancel, bool publishEveryYield)
        {
            while (!cancel.IsDisposed)
            {
                bool moved;
                try { moved = routine.MoveNext(); }
                catch (Exception e) { observer.OnError(e); yield break; }
                if (cancel.IsDisposed) yield break;
                if (!moved)
                {
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                    yield break;
                }
                if (publishEveryYield) observer.OnNext(Unit.Default);
                yield return routine.Current;
            }
        }

        public static IObservable<Unit> ToObservable(this IEnumerator coroutine, bool publishEveryYield = false)
            => FromCoroutine(() => coroutine, publishEveryYield);

        /// <summary>`await` of a coroutine or yield instruction: resumes when it has run to its end.</summary>
        public static TaskAwaiter GetAwaiter(this IEnumerator coroutine)
        {
            var done = new TaskCompletionSource<bool>();
            FromCoroutine(() => coroutine).Subscribe(new System.Reactive.AnonymousObserver<Unit>(
                _ => { }, e => done.TrySetException(e), () => done.TrySetResult(true)));
            return ((Task)done.Task).GetAwaiter();
        }

        public static IObservable<T> AsObservable<T>(this UnityEvent<T> unityEvent)
        {
            return Rx.Create<T>(observer =>
            {
                UnityAction<T> call = observer.OnNext;
                unityEvent.AddListener(call);
                return Disposable.Create(() => unityEvent.RemoveListener(call));
            });
        }

        /// <summary>`await` of an AsyncOperation (or of its awaiter): resumes in the frame loop once it is done.</summary>
        public static AsyncOperationAwaiter GetAwaiter(this AsyncOperation operation)
        {
            IEnumerator Wait() { yield return operation; }
            return new AsyncOperationAwaiter(Wait().GetAwaiter());
        }

        public static IObservable<Unit> AsObservable(this UnityEvent unityEvent)
        {
            return Rx.Create<Unit>(observer =>
            {
                UnityAction call = () => observer.OnNext(Unit.Default);
                unityEvent.AddListener(call);
                return Disposable.Create(() => unityEvent.RemoveListener(call));
            });
        }
    }

    public readonly struct AsyncOperationAwaiter : INotifyCompletion
    {
        readonly TaskAwaiter inner;
        internal AsyncOperationAwaiter(TaskAwaiter inner) { this.inner = inner; }
        public bool IsCompleted => inner.IsCompleted;
        public void GetResult() => inner.GetResult();
        public void OnCompleted(Action continuation) => inner.OnCompleted(continuation);
        public AsyncOperationAwaiter GetAwaiter() => this;
    }

    public static class UnityUIComponentExtensions
    {
        public static IObservable<Unit> OnClickAsObservable(this UnityEngine.UI.Button button) => button.onClick.AsObservable();

        /// <summary>The current state first, then each change.</summary>
        public static IObservable<bool> OnValueChangedAsObservable(this UnityEngine.UI.Toggle toggle)
            => Rx.Defer(() => Rx.StartWith(toggle.onValueChanged.AsObservable(), toggle.isOn));

        /// <summary>The current value first, then each change.</summary>
        public static IObservable<float> OnValueChangedAsObservable(this UnityEngine.UI.Slider slider)
            => Rx.Defer(() => Rx.StartWith(slider.onValueChanged.AsObservable(), slider.value));
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            // There are no null checks here, unlike UniRx, which throws ArgumentNullException for
            // a null disposable or container. Here a null container fails on this Add call, and a
            // null disposable is handed to the container.
            container.Add(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            if (component == null) { disposable.Dispose(); return disposable; }
            return disposable.AddTo(component.gameObject);
        }

        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null) { disposable.Dispose(); return disposable; }
            var trigger = gameObject.GetComponent<ObservableDestroyTrigger>() ?? gameObject.AddComponent<ObservableDestroyTrigger>();
            trigger.Add(disposable);
            return disposable;
        }
    }
}
