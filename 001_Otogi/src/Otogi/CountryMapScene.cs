/*
 * Scene for one world's map. SceneAwake copies any given Arguments into the global map state, and
 * a start without Arguments uses what was stored there before. SceneStart loads that world's
 * details and builds one button per location, enabled only when the location is unlocked. Each
 * button opens the quest list for its location. The scene reports itself initialized only after
 * the buttons exist.
 */
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 国(ワールド)のマップのシーン 開いたワールドはGlobal.GameData.Mapに覚え、戦闘から戻るときに同じワールドを開き直す
    /// ワールドのロケーションを並べ、押すとそのロケーションのクエスト一覧のウィンドウを開く
    /// </summary>
    public class CountryMapScene : SceneBase
    {
        //! ロケーションのボタンの雛形 (名前のText)
        [SerializeField] private GameObject templateLocationGO;
        [SerializeField] private QuestListWindow questListWindow;

        /// <summary>
        /// Values passed in by whoever opens the map; every field is copied into
        /// Global.GameData.Map.
        /// </summary>
        public class Arguments
        {
            public int WorldID { get; set; }
            public int NormalWorldID { get; set; }
            public int HardWorldId { get; set; }
            public Constant.WorldCategories Category { get; set; }
            public bool IsLandingPage { get; set; }
            public EventTypes Event { get; set; }
            public string BackgroundMusicNormal { get; set; }
            public string BackgroundMusicHard { get; set; }
        }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            if (context is Arguments args)
            {
                Global.GameData.Map.worldID = args.WorldID;
                Global.GameData.Map.normalWorldID = args.NormalWorldID;
                Global.GameData.Map.hardWorldID = args.HardWorldId;
                Global.GameData.Map.category = args.Category;
                Global.GameData.Map.isLandingPage = args.IsLandingPage;
                Global.GameData.Map.eventType = args.Event;
                Global.GameData.Map.BackgroundMusicNormal = args.BackgroundMusicNormal;
                Global.GameData.Map.BackgroundMusicHard = args.BackgroundMusicHard;
            }
            // The global state is written before the base call, so SceneStart reads the new world
            // id.
            base.SceneAwake(context, result, transition);
        }

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // worldID is read through .Value, so a world must already be stored, either from
            // Arguments here or from an earlier visit.
            OtogiApiClientCreator.Instance.GetApiClient<WorldsClient>().GetWorldsDetailsAsync(Global.GameData.Map.worldID.Value).ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    foreach (var location in response.Result.Locations)
                    {
                        var locationGO = Instantiate(templateLocationGO, templateLocationGO.transform.parent, false);
                        // Each clone is named after its location id, e.g. location12.
                        locationGO.name = "location" + location.Id;
                        locationGO.GetComponentInChildren<Text>().text = location.Name;
                        var locationId = location.Id;
                        locationGO.GetComponent<Button>().interactable = location.IsUnlocked;
                        locationGO.GetComponent<Button>().OnClickAsObservableWithEffect()
                            .Subscribe(_ => questListWindow.Show(new QuestListWindow.Arguments(locationId)))
                            .AddTo(this);
                    }
                    // The template is hidden only after all clones are made, so the clones keep
                    // the active state it had when they were copied.
                    templateLocationGO.SetActive(false);
                    onSceneInitialized.OnNext(Unit.Default);
                    onSceneInitialized.OnCompleted();
                })
                .AddTo(this);
        }
    }
}
