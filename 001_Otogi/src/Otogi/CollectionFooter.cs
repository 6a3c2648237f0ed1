/*
 * Builds the bottom bar of the collection event screen. SetupFooter formats the event period and
 * exchange deadline in zh-TW culture and wires the back, rule, three temple battle-mode and quest
 * buttons. Awake fills the per-type sprite map that SetupFooter reads, so Awake must run first.
 * The battle-mode buttons write templeLocationId, and the quest handler reads it for battle tower
 * events, so the last mode pressed decides which location opens.
 */
namespace Otogi
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;
    using DG.Tweening;
    using NaughtyAttributes;
    using UniRx;
    using UniRx.Async;
    using Otogi.ApiClients;

    public class CollectionFooter : MonoBehaviour
    {
        [SerializeField]
        private QuestListPanel questListPanel = null;

        [SerializeField]
        private Button backButton;

        [SerializeField]
        private Button ruleButton;

        [SerializeField]
        private Button TurnBattleButton;

        [SerializeField]
        private Button LimitBattleButton;

        [SerializeField]
        private Button AngelBattleButton;

        [SerializeField]
        private Button questButton;

        [SerializeField]
        private QuestButtonSprites questButtonSprites;

        [SerializeField]
        private Text startAndEndDateText;

        [SerializeField]
        private Text exchangeEndDateText;

        [SerializeField]
        private RuleWindow ruleWindow;

        [SerializeField]
        private TempleScene templeScene;

        // クリック時のコールバック
        public Action Callback { get; set; }

        /// <summary>
        /// Starts at the time-limit location, matching the final lines of SetupFooter, which show
        /// the Limit button as selected for battle tower events.
        /// </summary>
        private int templeLocationId = Constant.TEMPLE_NORMAL_TIMELIMIT_LOCATION_ID;

        /// <summary>
        /// The zh-TW culture makes the (ddd) part of the date formats render Chinese weekday
        /// abbreviations.
        /// </summary>
        private CultureInfo twCultureInfo = new CultureInfo("zh-TW");

        /// <summary>
        /// Filled in Awake with one sprite for each of the three collection types that SetupFooter
        /// can choose.
        /// </summary>
        private Dictionary<CollectionType, Sprite> questButtonSpriteMap = new Dictionary<CollectionType, Sprite>();

        [Serializable]
        private class QuestButtonSprites
        {
            public Sprite Collection;
            public Sprite Collaboration;
            public Sprite Dimaito;
        }

        private void Awake()
        {
            this.questButtonSpriteMap.Add(CollectionType.Collection, this.questButtonSprites.Collection);
            this.questButtonSpriteMap.Add(CollectionType.Collaboration, this.questButtonSprites.Collaboration);
            this.questButtonSpriteMap.Add(CollectionType.Dimaito, this.questButtonSprites.Dimaito);
        }

        public void SetupFooter(EventViewModel eventViewModel, WorldViewModel worldViewModel, System.DateTime startDate, System.DateTime endDate, System.DateTime exchangeDate, Action backAction)
        {
            // The period reads as start date with weekday, then end date with weekday and time;
            // the exchange text shows month, day and time only.
            this.startAndEndDateText.text = startDate.ToString("yyyy年MM月dd日(ddd)", this.twCultureInfo) + "～" + endDate.ToString("yyyy年MM月dd日(ddd)HH:mm", this.twCultureInfo) + "為止";
            this.exchangeEndDateText.text = exchangeDate.ToString("MM月dd日HH:mm", this.twCultureInfo) + "為止";

            //init header
            this.backButton
                    .OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        backAction();
                    })
                    .AddTo(this);

            this.ruleButton
                    .OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        this.ruleWindow.Show(new RuleWindow.Arguments(eventViewModel.Id, null));
                    })
                    .AddTo(this);

            // 集計タイプの判定
            var collectionType = CollectionType.Collection;
           // Repeats the scene's classification: Collection events split into Collaboration or
           // Dimaito by spine count, and all others stay Collection.
           if (EventTypes.Collection.Equals(eventViewModel.EventType))
            {
                if (eventViewModel.DisplaySpines.Count > 0)
                {
                    // コラボ
                    collectionType = CollectionType.Collaboration;
                }
                else
                {
                    // ディマイト
                    collectionType = CollectionType.Dimaito;
                }
            }
            // Each battle-mode button is subscribed only if assigned, since layouts without the
            // temple toggles leave these fields empty.
            if(this.TurnBattleButton != null)
            {
                this.TurnBattleButton
                    .OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        // The pressed button is disabled to mark it as selected, and the other two
                        // are re-enabled; the chosen location is stored for the quest button.
                        this.TurnBattleButton.interactable = false;
                        this.LimitBattleButton.interactable = true;
                        this.AngelBattleButton.interactable = true;
                        this.templeLocationId = Constant.TEMPLE_NORMAL_TURN_LOCATION_ID;
                        this.templeScene.ViewUpdate(QuestType.TowerMission, Constant.TEMPLE_NORMAL_TURN_LOCATION_ID);
                    }).AddTo(this);
            }
            if(this.LimitBattleButton != null)
            {
                this.LimitBattleButton
                    .OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        this.LimitBattleButton.interactable = false;
                        this.TurnBattleButton.interactable = true;
                        this.AngelBattleButton.interactable = true;
                        this.templeLocationId = Constant.TEMPLE_NORMAL_TIMELIMIT_LOCATION_ID;
                        this.templeScene.ViewUpdate(QuestType.HalfTimeAttack, Constant.TEMPLE_NORMAL_TIMELIMIT_LOCATION_ID);
                    }).AddTo(this);
            }
            if(this.AngelBattleButton != null)
            {
                this.AngelBattleButton
                    .OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        this.LimitBattleButton.interactable = true;
                        this.TurnBattleButton.interactable = true;
                        this.AngelBattleButton.interactable = false;
                        this.templeLocationId = Constant.TEMPLE_ANGEL_TIMELIMIT_LOCATION_ID;
                        this.templeScene.ViewUpdate(QuestType.HalfTimeAttack, Constant.TEMPLE_ANGEL_TIMELIMIT_LOCATION_ID);
                    }).AddTo(this);
            }

            // クエストボタンの設定
            if (worldViewModel.Locations.Count > 1)
            {
                // With more than one location, the quest list panel gets its location buttons
                // prepared before it is shown.
                this.questListPanel.SetupQuestListButtons(worldViewModel, true, true, false, false);
            }

            this.questButton.GetComponent<Image>().sprite = this.questButtonSpriteMap[collectionType];
            // Compares the end date with server time once, at setup; the button does not disable
            // itself later if the event ends while the screen is open.
            var interactable = endDate >= GlobalDataManager.Instance.GetServerTime();
            this.questButton.interactable = interactable;
            // Clears earlier onClick listeners so a repeated setup does not stack quest handlers
            // on this button.
            this.questButton.onClick.RemoveAllListeners();
            if (interactable)
            {
                this.questButton
                    .OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        // These two event ids open the SukimaGame scene; battle tower events show
                        // the selected temple location and quest type; all others open the first
                        // world location with HalfTimeAttack.
                        if(5601 == eventViewModel.Id || 5602 == eventViewModel.Id)
                        {
                            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.SukimaGame, null, new FadeTransition(FadeTransition.Control.Auto), false);
                        }
                        else if(eventViewModel.EventType == EventTypes.EventBattleTower)
                        {
                            this.questListPanel.Show(this.templeLocationId, true, true, false, false, true, this.templeScene.questType);
                        }
                        else
                        {
                            this.questListPanel.Show(
                            worldViewModel.Locations.First().Id,
                            true,
                            true,
                            false,
                            false,
                            false, QuestType.HalfTimeAttack
                            );
                        }
                    }).AddTo(this);
            }

            // Sets the starting toggle state for battle tower events: Limit is shown as selected,
            // matching the default templeLocationId.
            if(eventViewModel.EventType == EventTypes.EventBattleTower)
            {
                this.TurnBattleButton.interactable = true;
                this.LimitBattleButton.interactable = false;
                this.AngelBattleButton.interactable = true;
            }
        }
    }
}
