/*
 * Drives the look of one mission icon, which has a back image, a state overlay and a clear mark.
 * Initialize stores the api and hides the overlay and the mark. It must run before any state
 * setter, because they read sprites through the stored api. SetToCompletedBeforeState shows the
 * overlay at full alpha with the clear mark at once. The completed and failed setters play
 * StateTransition instead: the overlay starts at scale 2 and alpha 0, scales to 1.1 over 0.5s
 * while fading in over 0.25s, then snaps to scale 1.
 */
using Lanvinex.BattleEngine.Models;
using DG.Tweening;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;
using System;
using UniRx;

namespace Otogi.Battle.Components
{
    public class MissionIcon : MonoBehaviour
    {

        [SerializeField]
        private Image backImage;
        [SerializeField]
        private Image stateImage;
        [SerializeField]
        private Image clearImage;

        /// <summary>
        /// Mission id that MissionStatusPanel matches against incoming MissionState updates.
        /// </summary>
        public int Id { get; set; }
        private BattleClientApi api;

        public void Initialize(BattleClientApi api)
        {
            this.api = api;
            backImage.sprite = api.BattleSpriteManager.GetSprite((int)StageFirstBasicType.Mission2BackImage, BattleSpriteFileNames.Basic);
            stateImage.sprite = api.BattleSpriteManager.GetSprite((int)StageFirstBasicType.Mission2BackImage, BattleSpriteFileNames.Basic);
            clearImage.sprite = api.BattleSpriteManager.GetSprite((int)StageFirstBasicType.Mission2ClearImage, BattleSpriteFileNames.Basic);
            stateImage.gameObject.SetActive(false);
            clearImage.gameObject.SetActive(false);
        }

        public void SetToCompletedBeforeState()
        {
            stateImage.sprite = api.BattleSpriteManager.GetSprite((int)StageFirstBasicType.Mission2BackImage, BattleSpriteFileNames.Basic);
            stateImage.transform.localScale = new Vector3(1f, 1f, 1f);
        
            // A duration of 0 sets alpha to 1 at once, undoing any earlier fade-out.
            stateImage.DOFade(1, 0);
            stateImage.gameObject.SetActive(true);
            clearImage.gameObject.SetActive(true);
        }

        public void SetToCompletedState()
        {
            stateImage.sprite = api.BattleSpriteManager.GetSprite((int)StageFirstBasicType.Mission2BackImage, BattleSpriteFileNames.Basic);
            clearImage.gameObject.SetActive(false);
            // The returned stream is subscribed here with no handlers. The final scale reset runs
            // in its Do step.
            StateTransition().Subscribe();
        }

        public void SetToFailedState()
        {
            stateImage.sprite = api.BattleSpriteManager.GetSprite((int)StageFirstBasicType.BgImage2, BattleSpriteFileNames.Basic);
            clearImage.gameObject.SetActive(false);
            StateTransition().Subscribe();
        }

        IObservable<Unit> StateTransition()
        {
            stateImage.transform.localScale = new Vector3(2f, 2f, 2f);

            stateImage.DOFade(0, 0);
            stateImage.gameObject.SetActive(true);

            return Observable.WhenAll(
                        stateImage.transform.DOScaleObservable(1.1f, 0.5f),
                        DOTweenExtensions.ToAlphaObservable(() => stateImage.color, color => stateImage.color = color, 1f, 0.25f)
                    ).Do(_ => stateImage.transform.localScale = Vector3.one);
        }
    }
}
