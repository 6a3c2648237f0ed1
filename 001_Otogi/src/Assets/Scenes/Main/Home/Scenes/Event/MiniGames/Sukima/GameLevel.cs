/*
 * Holds a level's obstacle containers and an active flag whose every assignment, even an unchanged
 * value, is pushed to OnActiveChanged.
 */
using System;
using UnityEngine;
using UniRx;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class GameLevel : MonoBehaviour
    {
        [SerializeField]
        private ObstacleContainer[] containers;

        private UniRx.Subject<bool> OnActiveChangedSubject;
        private bool isActive;

        public ObstacleContainer[] Containers { get { return containers; } set { containers = value; } }
        public IObservable<bool> OnActiveChanged { get; set; }
        public bool IsActive { get { return isActive; } set { isActive = value; OnActiveChangedSubject.OnNext(isActive); } }

        public GameLevel()
        {
            //Init observable properties
            OnActiveChangedSubject = new Subject<bool>();
            OnActiveChanged = OnActiveChangedSubject.AsObservable();
        }
    }
}
