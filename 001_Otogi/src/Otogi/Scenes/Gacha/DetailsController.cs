/*
 * Shows the detail panel that matches a gacha's type, or the dice panel, and keeps one panel open
 * at a time. Each ShowGachaDetails overload closes the open panel and waits for its close
 * observable. It then shows the new panel and records it in activePanel. The first overload also
 * sets the five-star probability badge from the bad-luck protection data. Start merges the refresh
 * requests of the gacha panels into OnRefreshRequired and passes along the gacha id each one
 * emits.
 */
using UnityEngine.UI;
using System;
using Otogi.ApiClients;
using static Constant;
using UniRx;
using UnityEngine;
using Otogi.Scenes.Gacha.GachaDetail;
using Otogi.Scenes.Gacha.Dice;
using Otogi.Scenes.Gacha.Scratch;
namespace Otogi.Scenes.Gacha
{
    public partial class DetailsController : MonoBehaviour
    {

        /// <summary>
        /// One panel per gacha layout. ShowGachaDetails maps GachaTypes values onto these, and
        /// dicePanel is used only by the SugorokuViewModel overload.
        /// </summary>
        [Header("Gacha Panels")]
        [SerializeField] private CharacterGachaPanel premiumGachaPanel;
        [SerializeField] private NormalGachaPanel normalGachaPanel;
        [SerializeField] private TicketGachaPanel ticketGachaPanel;
        [SerializeField] private StampGachaPanel stampGachaPanel;
        [SerializeField] private StepupGachaPanel stepupGachaPanel;
        [SerializeField] private ExchangeGachaPanel exchangeGachaPanel;
        [SerializeField] private OneButtonGachaPanel oneButtonGachaPanel;
        [SerializeField] private TwoButtonTicketPanel twoButtonTicketPanel;
        [SerializeField] private DicePanel dicePanel;
        [SerializeField] private ScratchGachaPanel scratchGachaPanel;
        [SerializeField] private ThreeButtonAnotherGachaPanel threeButtonAnotherGachaPanel;

        /// <summary>
        /// Badge that shows the five-star rate. It is hidden when the gacha has no bad-luck
        /// protection, and always for dice.
        /// </summary>
        [SerializeField] private UnityEngine.UI.Image currentProbability;
        [SerializeField] private Text currentProbabilityText;

        /// <summary>
        /// Panel currently shown or opening, kept so the next ShowGachaDetails can close it. It is
        /// null when none is open or the last type had no panel.
        /// </summary>
        private IDetailsPanel activePanel = null;

        public IObservable<int> OnRefreshRequired { get; private set; }

        /// <summary>
        /// Relay for the panels' refresh requests. The field initializer runs before the
        /// constructor body, so the subject already exists when OnRefreshRequired wraps it.
        /// </summary>
        private Subject<int> onRefreshRequiredSubject = new Subject<int>();

        public DetailsController(){
            OnRefreshRequired = this.onRefreshRequiredSubject.AsObservable();
        }

        private void Start() {
            // dicePanel is not in the merge, so the dice panel never raises OnRefreshRequired.
            // AddTo ends the subscription when this component is destroyed.
            this.premiumGachaPanel.OnRefreshRequired
                .Merge(this.normalGachaPanel.OnRefreshRequired,
                    this.ticketGachaPanel.OnRefreshRequired,
                    this.stampGachaPanel.OnRefreshRequired,
                    this.exchangeGachaPanel.OnRefreshRequired,
                    this.oneButtonGachaPanel.OnRefreshRequired,
                    this.stepupGachaPanel.OnRefreshRequired,
                    this.twoButtonTicketPanel.OnRefreshRequired,
                    this.scratchGachaPanel.OnRefreshRequired,
                    this.threeButtonAnotherGachaPanel.OnRefreshRequired)
                .Subscribe(gachaId => this.onRefreshRequiredSubject.OnNext(gachaId)).AddTo(this);
        }

        public IObservable<Unit> ShowGachaDetails(GachaInfoViewModel gachaInfo) {
            IObservable<Unit> blank = Observable.ReturnUnit();
            if (activePanel != null) {
                // Cleared right away, before the close finishes, so a second call made during the
                // close does not close the same panel again.
                blank = activePanel.Close();
                activePanel = null;
            }

            if(gachaInfo.BadLuckProtection != null) {
                // The Rarity.Rare5 entry is read even when the guaranteed text replaces it, so
                // Probability must hold that key in both cases.
                var probability = gachaInfo.BadLuckProtection.Probability[Rarity.Rare5];

                if (gachaInfo.BadLuckProtection.IsStar5Guaranteed) {
                    this.currentProbabilityText.text = "必出一個！";
                } else {
                    // The rate is a fraction. For example, 0.0312 becomes 3.12, rounds to 3.1 and
                    // displays as 3.1%.
                    this.currentProbabilityText.text = Math.Round(probability * 100, 1).ToString() + "%";
                }

                // The badge is updated at once, without waiting for the old panel to close.
                this.currentProbability.gameObject.SetActive(true);
            } else {
                this.currentProbability.gameObject.SetActive(false);
            }

            // SelectMany waits for the close observable, or the immediate Unit, to emit before it
            // chooses the next panel. The new panel is therefore shown only after the old panel's
            // close has emitted.
            return blank.SelectMany(_ => {
                switch (gachaInfo.Type) {
                    case GachaTypes.Normal: {
                        this.activePanel = normalGachaPanel;
                        return normalGachaPanel.Show(gachaInfo);
                    }
                    // Both premium variants use the same character panel.
                    case GachaTypes.PremiumTorvatra:
                    case GachaTypes.Premium: {
                        this.activePanel = premiumGachaPanel;
                        return premiumGachaPanel.Show(gachaInfo);
                    }
                    case GachaTypes.Ticket: {
                        this.activePanel = ticketGachaPanel;
                        return ticketGachaPanel.Show(gachaInfo);
                    }
                    case GachaTypes.Stepup: {
                        this.activePanel = stepupGachaPanel;
                        return stepupGachaPanel.Show(gachaInfo);
                    }
                    case GachaTypes.OneButton: {
                        this.activePanel = oneButtonGachaPanel;
                        return oneButtonGachaPanel.Show(gachaInfo);
                    }
                    case GachaTypes.Stamp: {
                        this.activePanel = stampGachaPanel;
                        return stampGachaPanel.Show(gachaInfo);
                    }
                    case GachaTypes.OneButtonExchange: {
                        this.activePanel = exchangeGachaPanel;
                        return exchangeGachaPanel.Show(gachaInfo);
                    }
                    case GachaTypes.TwoButtonTicket: {
                        this.activePanel = twoButtonTicketPanel;
                        return twoButtonTicketPanel.Show(gachaInfo);
                    }
                    case GachaTypes.Scratch: {
                        this.activePanel = scratchGachaPanel;
                        return scratchGachaPanel.Show(gachaInfo);
                    }
                    // Types without a case show nothing and leave activePanel null, so the next
                    // call has nothing to close.
                    default: {
                        return Observable.ReturnUnit();
                    }
                    case GachaTypes.AnotherThreeGachas: {
                        this.activePanel = threeButtonAnotherGachaPanel;
                        return threeButtonAnotherGachaPanel.Show(gachaInfo);
                    }
                }
            });
        }

        public IObservable<Unit> ShowGachaDetails(SugorokuViewModel diceInfo) {
            IObservable<Unit> blank = Observable.ReturnUnit();
            // Dice details never show the five-star badge.
            this.currentProbability.gameObject.SetActive(false);

            if (this.activePanel != null) {
                blank = this.activePanel.Close();
                this.activePanel = null;
            }

            return blank.SelectMany(_ => {
                // Set inside SelectMany, after the previous panel's close has emitted.
                this.activePanel = this.dicePanel;
                return this.dicePanel.Show(diceInfo);
            });
        }

        /// <summary>
        /// Shared descriptor instances to pass to NekoDialog.Show.
        /// </summary>
        public class Dialogs {
            public static readonly IDialogDescriptor<NekoOkDialogDescriptor.OkDialog, NekoOkDialogDescriptor.Arguments, NekoOkDialogDescriptor.Result> Ok =
                new DetailsController.NekoOkDialogDescriptor();
            public static readonly IDialogDescriptor<NekoYesNoDialogDescriptor.YesNoDialog, NekoYesNoDialogDescriptor.Arguments, NekoYesNoDialogDescriptor.Result> YesNo =
                new DetailsController.NekoYesNoDialogDescriptor();
        }
        
        public class NekoOkDialogDescriptor : DetailsController.IDialogDescriptor<NekoOkDialogDescriptor.OkDialog, NekoOkDialogDescriptor.Arguments, NekoOkDialogDescriptor.Result> {
            /// <summary>
            /// Single outcome, for a dialog that can only be acknowledged.
            /// </summary>
            public enum Result {
                Ok
            }

            public class OkDialog {
            }

            public class Arguments {
                public int Neko { get; set; }
            }
        }

        public class NekoYesNoDialogDescriptor : DetailsController.IDialogDescriptor<NekoYesNoDialogDescriptor.YesNoDialog, NekoYesNoDialogDescriptor.Arguments, NekoYesNoDialogDescriptor.Result> {
            public enum Result {
                Yes,
                No
            }

            public class YesNoDialog {
            }

            public class Arguments {
                public int Neko { get; set; }
            }
        }

        public class NekoDialog {
            public static IObservable<TResult> Show<TDialog, TArguments, TResult>(DetailsController.IDialogDescriptor<TDialog, TArguments, TResult> dialog, TArguments arguments) {
                Debug.Log(typeof(TDialog).Name);
                return Observable.Return<TResult>(default(TResult));
            }
        }
    }
}
