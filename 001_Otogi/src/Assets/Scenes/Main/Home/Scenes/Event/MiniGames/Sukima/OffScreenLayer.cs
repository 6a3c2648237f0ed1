/*
 * Builds and drives the Sukima mini game's off-screen character scene. Initialize creates a hidden
 * effect under the given canvas and three Spine prefabs under this object. The other public
 * methods then move those objects through a sequence: spin, swap the player for kawa, kawa runs
 * away, kawaNormal runs back, and ResetPlayer restores the loaded state. The three IDisposable
 * fields hold the running timer and tweens so that ResetPlayer can stop them. The action methods
 * use the instantiated objects, so Initialize must run first.
 */
using DG.Tweening;
using Otogi;
using Otogi.Battle;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class OffScreenLayer : MonoBehaviour
    {
        /// <summary>
        /// Shared local start point for the player and kawa, set to (-11, -2, 0) in the
        /// constructor; ResetPlayer also returns kawa here.
        /// </summary>
        private readonly Vector3 PlayerPosition;

        /// <summary>
        /// Maps each AnimationStates value to a Spine animation name; InitializePlayerSpine looks
        /// up Idle, so that key must stay present.
        /// </summary>
        public Dictionary<AnimationStates, string> PlayerAnimations;

        public SkeletonAnimation PlayerSpine
        {
            get => player.GetComponent<SkeletonAnimation>();
        }

        public Animator UncursedEffect
        {
            get => uncursedEffect.GetComponent<Animator>();
        }

        private GameObject player, kawa, kawaNormal, uncursedEffect;

        private IDisposable spinDisposable, runDisposable, runBackDisposable;

        public IObservable<Unit> Initialize(Transform playerCanvasTransform)
        {
            // The effect is parented to the caller's canvas, not to this layer, placed at (-80,
            // -15) with unit scale, and kept hidden until ActivatePlayerSpin.
            uncursedEffect = Instantiate(Resources.Load<GameObject>("MiniGames/Sukima/GameAssets/uncurse"), playerCanvasTransform);
            uncursedEffect.GetComponent<Transform>().localPosition = new Vector3(-80, -15, 0);
            uncursedEffect.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            uncursedEffect.SetActive(false);
            // The three loaders run synchronously as their arguments are evaluated, so the objects
            // exist as soon as Initialize returns; WhenAll only merges their single-value results
            // into one completion signal.
            return Observable.WhenAll(
                this.InitializePlayerSpine(),
                this.LoadKawaNormalSpine(),
                this.LoadKawaSpine()
            );
        }

        public void ActivatePlayerSpin()
        {
            uncursedEffect.SetActive(true);
            // Ticks immediately and then every 50 ms, and each tick negates the x scale of both
            // objects, so at scale 2 they alternate between 2 and -2 and look as if they spin.
            this.spinDisposable = Observable.Timer(TimeSpan.Zero, TimeSpan.FromMilliseconds(50)).Do(_ =>
            {
                Vector3 currentScale = player.GetComponent<Transform>().localScale;
                currentScale.x = currentScale.x * -1;
                player.GetComponent<Transform>().localScale = currentScale;

                currentScale = kawa.GetComponent<Transform>().localScale;
                currentScale.x = currentScale.x * -1;
                kawa.GetComponent<Transform>().localScale = currentScale;
            }).Subscribe();
        }

        public void DeactivatePlayerSpin()
        {
            // Flipping may have stopped at x = -2, so once the timer is disposed and kawa replaces
            // the player, both scales are forced back to (2, 2, 2).
            this.spinDisposable?.Dispose();
            player.SetActive(false);
            kawa.SetActive(true);
            player.GetComponent<Transform>().localScale = new Vector3(2, 2, 2);
            kawa.GetComponent<Transform>().localScale = new Vector3(2, 2, 2);
        }

        public void ActivateKawaRunAway()
        {
            // Tweens kawa from its current local position to (50, 0, 0) over 3 seconds, because
            // DOTween durations are in seconds.
            this.runDisposable = kawa.transform.DOLocalMoveObservable(new Vector3(50, 0, 0), 3).Subscribe();
        }

        public void ActivateKawaRunBack()
        {
            // kawaNormal starts hidden at (30, -8, 0), as set by LoadKawaNormalSpine or
            // ResetPlayer, and moves left to (10, -8, 0) in 1.5 seconds.
            kawaNormal.SetActive(true);
            this.runBackDisposable = kawaNormal.transform.DOLocalMoveObservable(new Vector3(10, -8, 0), 1.5f).Subscribe();
        }

        public void ResetPlayer()
        {
            // Stops each stored timer and tween, then re-applies the visibility, scales and
            // positions the loaders set, so the sequence can start again from the spin.
            this.runBackDisposable?.Dispose();
            this.runDisposable?.Dispose();
            this.spinDisposable?.Dispose();
            player.SetActive(true);
            kawa.SetActive(false);
            uncursedEffect.SetActive(false);
            player.GetComponent<Transform>().localScale = new Vector3(2, 2, 2);
            kawa.GetComponent<Transform>().localScale = new Vector3(2, 2, 2);
            kawa.GetComponent<Transform>().localPosition = PlayerPosition;

            kawaNormal.GetComponent<Transform>().localScale = new Vector3(2, 2, 2);
            kawaNormal.GetComponent<Transform>().localPosition = new Vector3(30, -8, 0);
            kawaNormal.SetActive(false);
        }

        private IObservable<Unit> InitializePlayerSpine()
        {
            player = Instantiate(
                Resources.Load<GameObject>("MiniGames/Sukima/GameAssets/PlayerSpine"),
                transform
            );
            this.player.name = "Player";
            player.GetComponent<Transform>().localPosition = PlayerPosition;
            player.GetComponent<Transform>().localScale = new Vector3(2, 2, 2);
            // Starts the looping idle animation on track 0, using the name mapped for Idle.
            this.PlayerSpine.AnimationState.SetAnimation(0, this.PlayerAnimations[AnimationStates.Idle], true);
            return Observable.ReturnUnit();
        }

        private IObservable<Unit> LoadKawaSpine()
        {
            kawa = Instantiate(
                Resources.Load<GameObject>("MiniGames/Sukima/GameAssets/KawaSpine"),
                transform
            );
            this.kawa.name = "Kawa";
            kawa.GetComponent<Transform>().localPosition = PlayerPosition;
            kawa.GetComponent<Transform>().localScale = new Vector3(2, 2, 2);
            kawa.SetActive(false);
            return Observable.ReturnUnit();
        }

        public IObservable<Unit> LoadKawaNormalSpine()
        {
            kawaNormal = Instantiate(
                Resources.Load<GameObject>("MiniGames/Sukima/GameAssets/KawaNormalSpine"),
                transform
            );
            this.kawaNormal.name = "KawaNormal";
            kawaNormal.GetComponent<Transform>().localPosition = new Vector3(30, -8, 0);
            kawaNormal.GetComponent<Transform>().localScale = new Vector3(2, 2, 2);
            kawaNormal.SetActive(false);
            return Observable.ReturnUnit();
        }

        public OffScreenLayer()
        {
            // PlayerPosition is readonly, so it can only be assigned here; Unity creates the
            // component, so this runs before any Initialize call.
            this.PlayerPosition = new Vector3(-11, -2, 0);
            this.PlayerAnimations = new Dictionary<AnimationStates, string>
            {
                { AnimationStates.Idle, "idle" },
                { AnimationStates.Attack, "attack" },
                { AnimationStates.Run, "run" },
            };
        }

        public enum AnimationStates
        {
            Idle,
            Attack,
            Run
        }
    }
}
