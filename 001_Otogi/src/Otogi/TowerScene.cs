/*
 * Tower floor screen. On start it refreshes parties and spirits, loads the tower's details, and
 * builds one floor row per level from a template; only after that does it report initialization.
 * The tower id comes from the scene arguments, or from the saved map data when none are passed,
 * and it is written back to that data. The battle, boss and PVP buttons each fetch data and then
 * open the shared party-select panel. Each passes a context holding the tower type, so the battle
 * can return with it.
 */
using System.Linq;
using Albevio;
using Otogi.ApiClients;
using Albevio.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 塔のシーン 戦闘から戻るときは塔のIDと勝敗を受け取る
    /// 画面の部品はシーンのキャンバスの下にある
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    public class TowerScene : SceneBase
    {
        /// <summary>塔の種類 コスモスの塔は報酬や表示が他と異なる</summary>
        public enum TowerTypes
        {
            Tower,
            CosmosTower,
        }

        /// <summary>塔から出撃するときに戦闘へ渡し、戦闘から戻るときに受け取る情報</summary>
        public class TowerSceneContext
        {
            public TowerTypes TowerType { get; set; }
        }

        public class Arguments
        {
            public int TowerId { get; set; }
            public bool IsAfterBattle { get; set; }
            public bool IsBattleWin { get; set; }
            public object SceneContext { get; set; }
        }

        public Arguments SceneArguments { get; private set; }

        [SerializeField] private TowerCurrentLevelPanel currentLevelPanel;
        //! 階の一覧の雛形 階ごとに複製する
        [SerializeField] private TowerLevelData templateLevelData;
        [SerializeField] private Sprite floorSprite;
        [SerializeField] private Button battleButton;
        [SerializeField] private Button bossButton;
        [SerializeField] private Button pvpButton;
        [SerializeField] private QuestPartySelectPanel partySelectPanel;
        [SerializeField] private PVPBossPerformance bossPerformance;

        private TowerViewModel tower;

        /// <summary>
        /// Falls back to Tower when SceneContext is null or is not a TowerSceneContext.
        /// </summary>
        private TowerTypes TowerType => (SceneArguments.SceneContext as TowerSceneContext)?.TowerType ?? TowerTypes.Tower;

        public override void SceneAwake(object context, object result, Transition transition)
        {
            // Without Arguments, the saved tower id is reused, so the write below keeps it
            // unchanged. With Arguments, the passed id becomes the saved one.
            SceneArguments = context as Arguments ?? new Arguments { TowerId = Global.GameData.Map.towerId };
            Global.GameData.Map.towerId = SceneArguments.TowerId;
            base.SceneAwake(context, result, transition);
        }

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            var towers = OtogiApiClientCreator.Instance.GetApiClient<TowersClient>();
            // パーティ選択が使うパーティと精霊も読む
            GlobalDataManager.Instance.UpdateUPartys()
                .SelectMany(_ => GlobalDataManager.Instance.UpdateUSpirits())
                .SelectMany(_ => towers.GetTowerDetailsAsync(SceneArguments.TowerId).ToObservable()).ObserveOnMainThread()
                .SelectMany(response =>
                {
                    tower = response.Result;
                    // Rows are created from the highest level down. Each clone is appended under
                    // the template's parent, so sibling order follows that descending order.
                    foreach (var level in tower.Levels.OrderByDescending(lv => lv.Level))
                    {
                        var levelData = Instantiate(templateLevelData, templateLevelData.transform.parent, false);
                        levelData.SettingTowerData(TowerType, level, tower.CurrentLevel, floorSprite);
                        levelData.gameObject.SetActive(true);
                    }
                    // A clone copies the template's active state, so each one is activated
                    // explicitly above. The template itself is hidden only after all cloning is
                    // done.
                    templateLevelData.gameObject.SetActive(false);
                    partySelectPanel.towerData = tower;
                    // The last argument is true only when returning from a won battle. The chain
                    // continues when this panel's observable emits.
                    return currentLevelPanel.SettingCurrentLevel(TowerType, tower, SceneArguments.IsAfterBattle && SceneArguments.IsBattleWin);
                })
                .Subscribe(_ =>
                {
                    // Boss button visibility comes from the loaded tower and is set before the
                    // scene reports it is ready.
                    bossButton.gameObject.SetActive(tower.CanFightBoss);
                    // A failure anywhere earlier in the chain means neither OnNext nor OnCompleted
                    // is sent.
                    onSceneInitialized.OnNext(Unit.Default);
                    onSceneInitialized.OnCompleted();
                })
                .AddTo(this);

            // 挑戦者と戦う チケットを使う数を選んで出撃
            battleButton.OnClickAsObservableWithEffect()
                .SelectMany(_ => towers.GetTowerRivalsAsync(SceneArguments.TowerId).ToObservable())
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    // Picks the first rival not yet defeated. If every rival is defeated or the
                    // list is empty, rivalId is null.
                    var rival = response.Result.Rivals.FirstOrDefault(r => !r.IsDefeated);
                    ShowPartySelect(rival?.Id, null);
                })
                .AddTo(this);

            // 階のボスと戦う 演出を見せてから出撃
            bossButton.OnClickAsObservableWithEffect()
                .SelectMany(_ => bossPerformance.LoadBossBg(SceneArguments.TowerId))
                .ObserveOnMainThread()
                .Subscribe(_ =>
                {
                    bossPerformance.gameObject.SetActive(true);
                    // The boss quest is the level whose number equals CurrentLevel. First throws
                    // if no level matches.
                    ShowPartySelect(null, tower.Levels.First(lv => lv.Level == tower.CurrentLevel).MQuestId);
                })
                .AddTo(this);

            // Uses the tower id as the PVP id and starts against LastRivalId from the PVP details.
            pvpButton.OnClickAsObservableWithEffect()
                .SelectMany(_ => OtogiApiClientCreator.Instance.GetApiClient<PVPsClient>().GetPVPDetailsAsync(SceneArguments.TowerId).ToObservable())
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    partySelectPanel.pvpData = response.Result;
                    partySelectPanel.ShowPVP(null, false, false, null, new QuestPartySelectPanel.SenderPVPBattleModel
                    {
                        PVPId = SceneArguments.TowerId,
                        StartPVPBattleModel = new StartPVPBattleModel { UPVPRivalId = response.Result.LastRivalId },
                        SceneContext = new TowerSceneContext { TowerType = TowerType },
                    });
                })
                .AddTo(this);
        }

        /// <summary>
        /// Builds the tower battle request for the party panel. Rival battles pass a rival id and
        /// no quest; boss battles pass a quest and no rival. A null questId becomes 0 in the outer
        /// MQuestId but stays null in the start model. The ticket count is fixed at 1.
        /// </summary>
        private void ShowPartySelect(int? rivalId, int? questId)
        {
            partySelectPanel.Show(null, false, false, senderTowerModel: new QuestPartySelectPanel.SenderTowerBattleModel
            {
                TowerId = SceneArguments.TowerId,
                MQuestId = questId ?? 0,
                CurrentTicket = tower.CurrentTickets,
                StartTowerBattleModel = new StartTowerBattleModel { UTowerRivalId = rivalId, TicketsUsed = 1, MQuestId = questId },
                SceneContext = new TowerSceneContext { TowerType = TowerType },
            });
        }
    }
}
