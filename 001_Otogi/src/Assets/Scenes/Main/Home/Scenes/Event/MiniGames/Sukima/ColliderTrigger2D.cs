/*
 * Turns Unity's 2D trigger callbacks into a flag and two Unit streams, so other code can poll
 * IsColliding or subscribe to enter and exit events. The subjects are created only in Awake, so
 * reading the properties before Awake gives null.
 */
using System;
using UnityEngine;
using UniRx;
using JetBrains.Annotations;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class ColliderTrigger2D : MonoBehaviour
    {
        private UniRx.Subject<Unit> onTriggerEnterSubject;
        private UniRx.Subject<Unit> onTriggerExitSubject;

        public bool IsColliding { get; set; }
        public IObservable<Unit> OnTriggerEnter { get; set; }
        public IObservable<Unit> OnTriggerExit { get; set; }

        private void Awake()
        {
            IsColliding = false;

            //Init observable properties
            onTriggerEnterSubject = new Subject<Unit>();
            OnTriggerEnter = onTriggerEnterSubject.AsObservable();

            onTriggerExitSubject = new Subject<Unit>();
            OnTriggerExit = onTriggerExitSubject.AsObservable();
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            //Collided something
            IsColliding = true;
            // The flag is set before the event fires, so subscribers already read IsColliding as
            // true.
            onTriggerEnterSubject.OnNext(Unit.Default);
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            //Exit something
            IsColliding = false;
            onTriggerExitSubject.OnNext(Unit.Default);
        }
    }
}
