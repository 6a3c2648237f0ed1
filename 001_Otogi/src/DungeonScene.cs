/*
 * Runs the dungeon screen. SceneAwake sets up the shared header, whose left button returns to
 * HomeTop. SceneStart fetches the dungeon details with argument 1, wires the buttons, opens the
 * episode prompt when a scene id is present, and starts two requests that need the dungeon's event
 * or id. The first loads restricted monsters, sets up the map pins and totals stars for the reward
 * panel; the second picks and plays background music, then signals onSceneInitialized.
 * dungeonData, hasStars and restrictedMonsterIds are the state these callbacks share, and the
 * button handlers read dungeonData, so SettingButton runs only after it is assigned.
 */
using Cryptography;
using Otogi;
using Albevio;
using Otogi.ApiClients;
using Otogi.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using static Constant;

using System;
using System.Collections.Generic;
using System.Linq;

public class DungeonScene : SceneBase
{
    [SerializeField]
    private Button backButton;
    [SerializeField]
    private Button descriptionButton;
    [SerializeField]
    private Button organizationButton;

    [SerializeField]
    private Button marketButton;
    [SerializeField]
    private Button scenarioButton;

    [SerializeField]
    private Sprite leftTopSprite;
    [SerializeField]
    private Sprite titleSprite;

    [SerializeField]
    private ExchangeScrollPanel exchangeScrollPanel;
    [SerializeField]
    private DungeonRewardPanel dungeonRewardPanel;
    [SerializeField]
    private DungeonQuestPanel dungeonQuestPanel;
    [SerializeField]
    private RuleWindow ruleWindows;
    [SerializeField]
    private EpisodeConfirmWindow episodeConfirmWindow;

    [SerializeField]
    private DungeonMapPin[] mapPin;

    [SerializeField]
    private AllParameters allParameters;

    /// <summary>
    /// Sum of completed missions over all quests, built up in the restricted-monsters callback and
    /// passed to the reward panel.
    /// </summary>
    private int hasStars = 0;
    private DungeonViewModel dungeonData;
    /// <summary>
    /// Root monster ids from the restricted-monsters response, given to every map pin.
    /// </summary>
    private List<int> restrictedMonsterIds = new List<int>();

    /// <summary>
    /// Passed unchanged to every map pin's SetUp.
    /// </summary>
    private int locationId = 1600101;

    public class DungeonQuestData
    {
        public int Id { get; set; }
        public string QuestTitle { get; set; }
        public string Difficlity { get; set; }
        public DungeonMissionData[] Mission { get; set; }
        public Image CompleteRewardIcon { get; set; }
    }

    public class DungeonMissionData
    {
        public string MissionDescription { get; set; }
        public string RewardDescription { get; set; }
        public Image RewardIcon { get; set; }
        public bool IsClear { get; set; }
    }

    /// <summary>
    /// Tint per world category: plain battle keeps white, and battleCrisis is reddened by lowering
    /// green and blue to 0.75.
    /// </summary>
    private Dictionary<WorldCategories, Color> categoryColor = new Dictionary<WorldCategories, Color>() {
        { WorldCategories.battle,new Color(1.0f, 1.0f, 1.0f) },
        { WorldCategories.battleCrisis,new Color(1.0f, 0.75f, 0.75f) }
    };

    public override void SceneAwake(object context, object result, Transition transition)
    {
        var header = SingletonMonoBehaviour<OutGameHeader>.Instance;

        header.SetLeftTopButtonView(body: string.Empty, sprite: leftTopSprite);
        header.SetTitle(string.Empty, titleSprite);

        // AddTo(this) disposes the subscription together with this component, tying the header's
        // return handler to the scene's lifetime.
        header.OnLeftTopButtonClick()
            .Subscribe(_ => SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.HomeTop, transition: new FadeTransition()))
            .AddTo(this);
    }

    public override void SceneStart(Subject<Unit> onSceneInitialized)
    {
        OtogiApiClientCreator.Instance.GetApiClient<DungeonClient>().
            GetDungeonDetailsAsync(1).ToObservable().ObserveOnMainThread().
            Subscribe(response =>
            {
                // Stored first because SettingButton's handlers and both nested requests below
                // read it.
                dungeonData = response.Result;
                SettingButton();

                // The confirm window opens only when MSceneId has a value, and it receives that
                // scene id and the event id.
                if (dungeonData.MSceneId != null)
                {
                    var data = new EpisodeConfirmWindow.Arguments((int)dungeonData.MSceneId, dungeonData.MEventId);
                    episodeConfirmWindow.Show(data);

                }


                OtogiApiClientCreator.Instance.GetApiClient<DungeonClient>().
        GetRestrictedMonstersAsync(dungeonData.Id).ToObservable().ObserveOnMainThread().
        Subscribe(restrictedResponse =>
        {
            restrictedMonsterIds = restrictedResponse.Result.Select(rm => rm.RootMMonsterId).ToList();
            // Pairs each quest with its index so that quest i configures mapPin[i]; the pin array
            // must hold at least as many entries as there are quests.
            foreach (var (quest, i) in dungeonData.Quests.Select((quest, i) => (quest, i)))
            {
                mapPin[i].SetUp(quest, restrictedMonsterIds, dungeonQuestPanel.Show, locationId, dungeonData.MEventId);

                // Counts the true entries of MissionCompleteStatus; for example, [true, false,
                // true] adds 2 stars.
                hasStars += quest.MissionCompleteStatus.Where(m => m == true).Count();
            }

            // Runs after the loop, so the panel receives the total over all quests.
            dungeonRewardPanel.SetRewardPanel(dungeonData, hasStars);

        }).AddTo(this);



              // Started alongside the restricted-monsters request, not after it, so scene
              // initialization does not wait for the map pins.
              OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().
                    GetEventInfoAsync(dungeonData.MEventId).ToObservable().ObserveOnMainThread().
                    Select(worldResponse =>
                    {
                        // With no music URI in the event info, a fixed default track is loaded and
                        // played instead; in both branches, play waits for the load to finish.
                        if (worldResponse.Result.BackgroundMusicUri != null)
                        {
                            SingletonMonoBehaviour<AudioManager>.Instance.LoadBGM(worldResponse.Result.BackgroundMusicUri).Subscribe(_ =>
                            {
                                SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM(worldResponse.Result.BackgroundMusicUri);
                            });
                        }
                        else
                        {
                            SingletonMonoBehaviour<AudioManager>.Instance.LoadBGM("bgm_battle_133").Subscribe(_ =>
                            {
                                SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("bgm_battle_133");
                            });
                        }
                        // The Select only triggers the music side effects. Its Unit result lets
                        // the Subscribe below signal readiness without waiting for the music to
                        // load.
                        return Observable.ReturnUnit();
                    })
                        .Subscribe(_ =>
                        {
                            // OnNext followed by OnCompleted tells the scene system once that
                            // initialization has finished.
                            onSceneInitialized.OnNext(Unit.Default);
                            onSceneInitialized.OnCompleted();
                        });

            }).AddTo(this);

        // the quest panel reads the parties (the seventh is the dungeon's) and spirit slots from GlobalDataManager, as the tower loads them
        GlobalDataManager.Instance.UpdateUPartys().SelectMany(_ => GlobalDataManager.Instance.UpdateUSpirits()).Take(1).Subscribe(_ => { }).AddTo(this);

        // Refreshes the player's resources, then turns on the DP display and redraws the
        // possession counts in allParameters on the main thread.
        GlobalDataManager.Instance.UpdateAtom().Take(1).ObserveOnMainThread().Subscribe(_ =>
        {
            allParameters.ShowDP = true;
            allParameters.RefreshPossession();
        });
    }

    private void SettingButton()
    {
        // Back goes to the previous scene rather than to a fixed one, unlike the header's left
        // button.
        backButton.OnClickAsObservableWithEffect().Subscribe(_ => SceneChanger.Instance.Prev(transition: new FadeTransition()))
            .AddTo(this);

        organizationButton.OnClickAsObservableWithEffect().Subscribe(
            _ => SceneChanger.Instance.Next(
                UnityConstants.UnitySceneNames.OrganizationDungeon,
                transition: new FadeTransition()
                ))
                ;



        marketButton.OnClickAsObservableWithEffect()
        .Subscribe(_ =>
        {


            // Requests the exchange items, event info and world details for the event id in
            // parallel. CombineLatest emits once all three have a value and bundles them for the
            // exchange panel.
            OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().
            GetEventExchangeItemsListAsync(dungeonData.MEventId).ToObservable().
            CombineLatest(OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().
                    GetEventInfoAsync(dungeonData.MEventId).ToObservable(),
                    OtogiApiClientCreator.Instance.GetApiClient<WorldsClient>().
                    GetWorldsDetailsAsync(dungeonData.MEventId).ToObservable()
                    ,
            (eventExchangeResponse, eventResponse, worldResponse) =>
            {
                return new
                {
                    ExchangeEvent = eventExchangeResponse.Result,
                    Event = eventResponse.Result,
                    World = worldResponse.Result
                };
            }).ObserveOnMainThread().Subscribe(data=> {

                // A further request turns the world event's currency ids into item records before
                // the exchange panel is filled with items, event and currencies.
                UpdateEventCurrency(data.World.Event.Currency).ObserveOnMainThread().Subscribe(currencyList =>
                    {
                        exchangeScrollPanel.SettingContentData(() => { },
             data.ExchangeEvent.Items
              , data.Event, currencyList);
                    });
                



            }).AddTo(this);
        }
          );


        scenarioButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            var args = new EpisodeScene.Arguments(EpisodeSceneFooter.FooterType.Scenario, EpisodePanelManager.ListType.Scenario);
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Episode, args, new FadeTransition(), true);
        });

        //　ルールウィンドウ
        descriptionButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            var arg = new RuleWindow.Arguments(dungeonData.MEventId,null);
            ruleWindows.Show(arg);

        }).AddTo(this);

        


    }

    private IObservable<List<UItemViewModel>> UpdateEventCurrency(IEnumerable<int> currencyIds)
    {
        // Searches UItems by the given ids and emits the result list from the response.
        return OtogiApiClientCreator.Instance.GetApiClient<UItemsClient>().
            SearchUItemAsync(currencyIds).ToObservable().
            Select(currency =>currency.Result );
    }

    private void EpisodeConfirm(int? sceneId)
    {
       

    }

   
}
