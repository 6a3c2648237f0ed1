/*
 * Destroys its own GameObject once SukimaFunctions.WaitEndAnimation finishes on the attached
 * Animator; AddTo(this) disposes the wait if the object is destroyed sooner.
 */
using System;
using UniRx;
using UnityEngine;
using Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class EffectAutoDestroyable : MonoBehaviour
    {
        private void Awake()
        {
            Observable.FromCoroutine(() => SukimaFunctions.WaitEndAnimation(gameObject.GetComponent<Animator>(), 1f))
                .Subscribe(_ => { Destroy(gameObject); })
                .AddTo(this);
        }
    }
}
