/*
 * Fades groups of gacha buttons in and out with DOTween and reports when each fade ends as a UniRx
 * observable. Each Show method picks one serialized button group into activeButtons and runs the
 * shared fade-in. HideAllButtons fades out whichever group is current and then deactivates it.
 * activeButtons is the only state, and showing a new group does not fade out the old one, so a
 * group stays visible until HideAllButtons runs.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UniRx;
namespace Otogi.Scenes.Gacha {
    public class ButtonsPanelController : MonoBehaviour {


        [SerializeField] private Transform ticketGachaButtons;
        [SerializeField] private Transform normalGachaButtons;
        [SerializeField] private Transform fourGachaButtons;
        [SerializeField] private Transform threeGachaButtons;
        [SerializeField] private Transform oneGachaButton;
        [SerializeField] private Transform twoGachaButton;
        [SerializeField] private Transform diceButtons;
        [SerializeField] private Transform twoTicketGachaButtons;
        [SerializeField] private Transform threeAnotherGachaButtons;

        /// <summary>
        /// Group currently shown. It is null before any show and as soon as a hide has started, and
        /// HideAllButtons treats null as nothing to hide.
        /// </summary>
        private Transform activeButtons;

        public IObservable<Unit> HideAllButtons() {
            if(activeButtons == null) {
                // Nothing is visible, so the caller gets an immediate single Unit instead of
                // waiting for a tween.
                return Observable.ReturnUnit();
            }
            var images = activeButtons.GetComponentsInChildren<Image>();
            var texts = activeButtons.GetComponentsInChildren<Text>();
            // Every fade is Joined rather than appended, so all images and texts fade together and
            // the whole sequence lasts 0.2 seconds.
            var seq = DOTween.Sequence();
            foreach (var image in images) {
                seq.Join(image.DOFade(0.0f, 0.2f));
            }
            foreach(var text in texts) {
                seq.Join(text.DOFade(0.0f, 0.2f));
            }

            var subject = new Subject<Unit>();
            // The field is cleared before the fade runs, so a Show call made during the fade can
            // set a new group. The captured local still points at the group being hidden.
            var hidingButtons = activeButtons;
            activeButtons = null;
            seq.OnComplete(() => {
                // Skips deactivation when a Show call during the fade picked this same group
                // again. For example, ShowFestivalGachaButtons and ShowStampGachaButtons both use
                // oneGachaButton, so a hide followed by either show leaves that group active.
                if (activeButtons != hidingButtons) {
                    hidingButtons.gameObject.SetActive(false);
                }
                // The subject completes without a value, and AsSingleUnitObservable below turns
                // that completion into one Unit for subscribers.
                subject.OnCompleted();
            });

            return subject.AsSingleUnitObservable();
        }

        public IObservable<Unit> ShowTicketGachaButtons() {
            activeButtons = ticketGachaButtons;
            return ShowActiveButtons();
        }

        public IObservable<Unit> ShowFestivalGachaButtons() {
            // Festival, stamp and step-up gachas all share the single-button group.
            activeButtons = oneGachaButton;
            return ShowActiveButtons();
        }

        public IObservable<Unit> ShowNormalGachaButtons() {
            activeButtons = normalGachaButtons;
            return ShowActiveButtons();
        }

        public IObservable<Unit> ShowCharacterGachaButtons() {
            activeButtons = threeGachaButtons;
            return ShowActiveButtons();
        }

        public IObservable<Unit> ShowAlternativeCharacterGachaButtons() {
            activeButtons = fourGachaButtons;
            return ShowActiveButtons();
        }

        public IObservable<Unit> ShowStampGachaButtons() {
            activeButtons = oneGachaButton;
            return ShowActiveButtons();
        }

        public IObservable<Unit> ShowStepupGachaButtons() {
            activeButtons = oneGachaButton;
            return ShowActiveButtons();
        }

        public IObservable<Unit> ShowExchangeGachaButtons() {
            activeButtons = twoGachaButton;
            return ShowActiveButtons();
        }

        public IObservable<Unit> ShowDiceButtons() {
            activeButtons = diceButtons;
            return ShowActiveButtons();
        }

        public IObservable<Unit> ShowTwoTicketGachaButtons() {
            activeButtons = twoTicketGachaButtons;
            return ShowActiveButtons();
        }

        public IObservable<Unit> ShowThreeAnotherGachaButtons() {
            activeButtons = threeAnotherGachaButtons;
            return ShowActiveButtons();
        }

        private IObservable<Unit> ShowActiveButtons() {
            // The group is activated first because GetComponentsInChildren without includeInactive
            // skips inactive objects, so collecting the components before this would find nothing
            // to fade in.
            activeButtons.gameObject.SetActive(true);
            var images = activeButtons.GetComponentsInChildren<Image>();
            var texts = activeButtons.GetComponentsInChildren<Text>();
            var seq = DOTween.Sequence();
            foreach(var image in images) {
                seq.Join(image.DOFade(1.0f, 0.3f));
            }
            foreach(var text in texts) {
                seq.Join(text.DOFade(1.0f, 0.3f));
            }
            var subject = new Subject<Unit>();
            seq.OnComplete(() => subject.OnCompleted());
            return subject.AsSingleUnitObservable();
        }
    }
}
