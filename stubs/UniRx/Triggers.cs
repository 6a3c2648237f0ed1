// Stand-in for UniRx.Triggers (not UniRx): a component's Update, OnDisable and OnDestroy as observables, through
// trigger scripts added to its object (OnDestroy through AddTo's); the UnityEngine stand-in's frame loop calls them as it calls any script.
using System;
using UniRx.Triggers;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;
using AsyncSubject = System.Reactive.Subjects.AsyncSubject<UniRx.Unit>;

namespace UniRx.Triggers
{
    public abstract class ObservableTriggerBase : MonoBehaviour
    {
        void OnDestroy() => RaiseOnCompletedOnDestroy();

        protected abstract void RaiseOnCompletedOnDestroy();
    }

    public sealed class ObservableUpdateTrigger : ObservableTriggerBase
    {
        Subject<Unit> update;

        internal IObservable<Unit> UpdateAsObservable() => update ??= new Subject<Unit>();

        void Update() => update?.OnNext(Unit.Default);

        protected override void RaiseOnCompletedOnDestroy() => update?.OnCompleted();
    }

    public sealed class ObservableEnableTrigger : ObservableTriggerBase
    {
        /// <summary>
        /// Only the disable stream exists here; UniRx's trigger of this name also offers an
        /// OnEnable stream.
        /// </summary>
        Subject<Unit> disabled;

        internal IObservable<Unit> OnDisableAsObservable() => disabled ??= new Subject<Unit>();

        void OnDisable() => disabled?.OnNext(Unit.Default);

        protected override void RaiseOnCompletedOnDestroy() => disabled?.OnCompleted();
    }

    public static class ObservableTriggerExtensions
    {
        static T Trigger<T>(GameObject go) where T : Component => go.GetComponent<T>() ?? go.AddComponent<T>();

        public static IObservable<Unit> UpdateAsObservable(this Component component)
            => component == null ? Rx.Empty<Unit>() : component.gameObject.UpdateAsObservable();

        public static IObservable<Unit> UpdateAsObservable(this GameObject gameObject)
            => gameObject == null ? Rx.Empty<Unit>() : Trigger<ObservableUpdateTrigger>(gameObject).UpdateAsObservable();

        public static IObservable<Unit> OnDisableAsObservable(this Component component)
            => component == null ? Rx.Return(Unit.Default) : Trigger<ObservableEnableTrigger>(component.gameObject).OnDisableAsObservable();

        public static IObservable<Unit> OnDestroyAsObservable(this Component component)
            => component == null ? Rx.Return(Unit.Default) : component.gameObject.OnDestroyAsObservable();

        /// <summary>Emits and completes when the object is destroyed (through the trigger that AddTo uses).</summary>
        public static IObservable<Unit> OnDestroyAsObservable(this GameObject gameObject)
        {
            if (gameObject == null) return Rx.Return(Unit.Default);
            var destroyed = new AsyncSubject();
            Disposable.Create(() => { destroyed.OnNext(Unit.Default); destroyed.OnCompleted(); }).AddTo(gameObject);
            return destroyed;
        }
    }
}

namespace UniRx
{
    public static partial class Observable
    {
        /// <summary>Completes when the object is disabled (or destroyed).</summary>
        public static IObservable<T> TakeUntilDisable<T>(this IObservable<T> source, Component target)
            => Rx.TakeUntil(source, target.OnDisableAsObservable());

        public static IObservable<T> TakeUntilDisable<T>(this IObservable<T> source, GameObject target)
            => Rx.TakeUntil(source, target == null ? Rx.Return(Unit.Default) : target.transform.OnDisableAsObservable());
    }
}
