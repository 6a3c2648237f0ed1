/*
 * Runs the Sukima result screen. Initialize assigns textures and zeros both counters. Open sets
 * the chain count, re-enables the action button, starts moving points from the caller's
 * TexturedNumber into gamePoints and scales the panel up to 1 over 0.2 seconds. Each button
 * observable stops that transfer: OnAction also adds what is left and hides its button, OnReplay
 * first shrinks the panel, and OnReturn only stops it.
 */
using DG.Tweening;
using Otogi;
using Otogi.Battle;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class ResultPanel : MonoBehaviour
    {
        [SerializeField]
        private Button returnButton;
        [SerializeField]
        private Button replayButton;
        [SerializeField]
        private Button actionButton;
        [SerializeField]
        private TexturedNumber gamePoints;
        [SerializeField]
        private TexturedNumber chainCount;
        [SerializeField]
        private RawImage resultPanelLabel, pointsLabel, chainLabel;
        [SerializeField]
        private Transform spineLayer;
        public Transform SpineLayer { get => spineLayer; }

        private IDisposable transferPointsAnimation;

        private int pointsLeft;

        public IObservable<Unit> Initialize()
        {
            this.gamePoints.Initialize(Resources.Load<Texture>("MiniGames/Sukima/GameAssets/OrangeNumbers"));
            this.gamePoints.Value = 0;
            this.chainCount.Initialize(Resources.Load<Texture>("MiniGames/Sukima/GameAssets/OrangeNumbers"));
            this.chainCount.Value = 0;
            this.resultPanelLabel.texture = Resources.Load<Texture>("MiniGames/Sukima/GameAssets/Result");
            this.pointsLabel.texture = Resources.Load<Texture>("MiniGames/Sukima/GameAssets/YellowPoints");
            this.chainLabel.texture = Resources.Load<Texture>("MiniGames/Sukima/GameAssets/YellowChain");
            this.returnButton.GetComponent<RawImage>().texture = Resources.Load<Texture>("MiniGames/Sukima/GameAssets/Return");
            this.replayButton.GetComponent<RawImage>().texture = Resources.Load<Texture>("MiniGames/Sukima/GameAssets/Replay");
            return Observable.ReturnUnit();
        }

        public IObservable<Unit> OnReplay() =>
            this.replayButton.OnClickAsObservable()
                .SelectMany(_ => { return this.transform.DOScaleObservable(0, 0.2f); })
                .Do(_ =>
                {
                    this.transferPointsAnimation?.Dispose();
                });

        public IObservable<Unit> OnReturn() =>
            this.returnButton.OnClickAsObservable().Do(_ =>
            {
                this.transferPointsAnimation?.Dispose();
            });

        public IObservable<Unit> OnAction() =>
            this.actionButton.OnClickAsObservable().Do(_ =>
            {
                this.transferPointsAnimation?.Dispose();
                // pointsLeft holds what the stopped transfer had not moved yet, so gamePoints ends
                // at the full total at once.
                this.gamePoints.AddValue(this.pointsLeft);
                this.actionButton.gameObject.SetActive(false);
            });

        public IObservable<Unit> Open(TexturedNumber points, int chain)
        {
            this.gamePoints.Value = 0;
            this.chainCount.Value = chain;
            this.actionButton.gameObject.SetActive(true);

            // AddTo ties the subscription to this component's lifetime, and the stored handle lets
            // the button handlers stop it early.
            this.transferPointsAnimation = this.TransferGamePointsAnimation(points, 100).Subscribe().AddTo(this);
            return this.transform.DOScaleObservable(1, 0.2f);
        }

        private IObservable<int> TransferGamePointsAnimation(TexturedNumber points, int timeInMiliseconds)
        {
            // The chunk size is the total divided by timeInMiliseconds, but at least 1: 250 points
            // over 100 give 2, and 50 points give 1.
            int valuePerMiliSecond = Math.Max(1, (int)points.Value / timeInMiliseconds);

            var numberObservable = Observable.Create<int>(observer =>
            {
                int pointsLeft = (int)points.Value;

                // Emits whole chunks while more than one chunk remains, then the remainder: 250
                // points give 124 chunks of 2 and a final 2, and 0 points give a single 0.
                while (pointsLeft - valuePerMiliSecond > 0)
                {
                    pointsLeft -= valuePerMiliSecond;
                    observer.OnNext(valuePerMiliSecond);
                }

                observer.OnNext(pointsLeft);
                observer.OnCompleted();
                return Disposable.Empty;
            });

            var periodObservable = Observable.Timer(TimeSpan.Zero, TimeSpan.FromMilliseconds(1));

            this.pointsLeft = (int)points.Value;

            // Zip pairs each chunk with one timer tick, so chunks that were all produced at once
            // are released one per 1 ms tick, and the sequence completes after the last chunk.
            var delayed = Observable.Zip(numberObservable, periodObservable.Delay(TimeSpan.FromMilliseconds(0)), (n, t) => n);

            return delayed.Do(
                number =>
                {
                    // Each chunk leaves the source number and enters gamePoints, so their sum
                    // stays constant while pointsLeft tracks the rest for OnAction.
                    this.pointsLeft -= number;
                    points.SubstractValue(number);
                    this.gamePoints.AddValue(number);
                }
            );
        }
    }
}
