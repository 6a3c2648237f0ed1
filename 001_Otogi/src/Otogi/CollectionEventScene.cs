/*
 * Drives a collection event screen. SceneAwake reads the arguments, sets up the shared header and
 * starts a data refresh. SceneStart then runs one Rx chain: it loads the background image and
 * world details together, then event info and currency items, then picks and plays the BGM. Next
 * it classifies the event, starts any extra asset loads and configures the footer, panel and vote
 * widgets. The chain signals onSceneInitialized once every queued load has finished, so SceneAwake
 * must run before SceneStart. BackAction is handed to the footer and uses PanelManager's current
 * panel type to decide what the back button does.
 */
namespace Otogi
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
using Albevio;
    using UnityEngine.UI;
    using UniRx;
    using Cysharp.Threading.Tasks;
    using DG.Tweening;
    using Otogi.ApiClients;

    public class CollectionEventScene : SceneBase
    {
        /// <summary>
        /// Context the previous scene passes in; EventId selects every image, world and event
        /// request made in Init.
        /// </summary>
        public class Arguments
        {
            public int EventId { get; set; }
        }

        [SerializeField]
        private Sprite leftTopSprite = null;

        [SerializeField]
        private Sprite titleSprite = null;

        [SerializeField]
        private CollectionFooter footer = null;

        [SerializeField]
        private Image backgroundImage = null;

        [SerializeField]
        private Image bossImage = null;

        [SerializeField]
        private Image logoImage = null;

        [SerializeField]
        private CollectionPanel collectionPanel = null;

        [SerializeField]
        private CollectionVote collectionVote = null;

        [SerializeField]
        private GameObject collectionBackground = null;

        [SerializeField]
        private GameObject collectionCurrency1 = null;

        public enum CollectionPanelType
        {
            Default,
            Rule,
            Archievement,
            Quest
        }

        /// <summary>
        /// Set in SceneAwake from the context; SceneStart dereferences it, so the caller must pass
        /// an Arguments instance.
        /// </summary>
        private Arguments args;

        /// <summary>
        /// Decided inside the Init chain from the event info, then used to choose which extra
        /// assets to load.
        /// </summary>
        private CollectionType collectionType;

        public override void SceneAwake(object context, object result, Transition transition)
        {
            // 前のシーンから引数を受け取る
            this.args = context as Arguments;

            var header = OutGameHeader.Instance;
            header.SetLeftTopButtonView(this.leftTopSprite);
            // AddTo(this) ends the subscription when this component is destroyed, so the header
            // handler does not outlive the scene.
            header.OnLeftTopButtonClick()
                .Subscribe(_ =>
                {
                    // 前のページに戻る
                    SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.HomeTop, null, new FadeTransition(FadeTransition.Control.Auto), true);
                })
                .AddTo(this);

            header.SetTitle(this.titleSprite);

            // Subscribed with no handlers, so this refresh runs without anyone waiting on it; Init
            // subscribes to UpdateAtom again and does wait for it.
            GlobalDataManager.Instance.UpdateAtom()
                .ObserveOnMainThread()
                .Subscribe();
        }

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            this.Init(this.args.EventId, onSceneInitialized);
        }

        /// <summary>
        /// 初期化や値のセットを行う
        /// </summary>
        private void Init(int eventId, Subject<Unit> onSceneInitialized)
        {
            // For these two event ids the background and currency display move right by 120 and
            // 150 local units. The offset is added to the current position, so each Init call
            // shifts them again.
            if (5601 == eventId || 5602 == eventId)
            {
                this.collectionBackground.transform.localPosition += Vector3.right * 120;
                this.collectionCurrency1.transform.localPosition += Vector3.right * 150;
            }

            // CombineLatest waits until all three sources have emitted; the atom value is dropped,
            // and only the sprite and the world result go forward.
            GlobalDataManager.Instance.UpdateAtom()
                .CombineLatest(
                    SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage($"events/{this.args.EventId}/bg.png"),
                    Otogi.ApiClients.OtogiApiClientCreator.Instance.GetApiClient<WorldsClient>().GetWorldsDetailsAsync(eventId).ToObservable(),
                    (atom, background, worldResponse) => new { background, world = worldResponse.Result })
                .ObserveOnMainThread()
                .SelectMany(
                    data =>
                    {
                        this.backgroundImage.sprite = data.background;
                        // The event's currency ids from the world details become the item search
                        // query in the next request.
                        var currencyIds = data.world.Event.Currency;

                        return Observable.CombineLatest(
                                Otogi.ApiClients.OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().GetEventInfoAsync(eventId).ToObservable(),
                                Otogi.ApiClients.OtogiApiClientCreator.Instance.GetApiClient<UItemsClient>().SearchUItemAsync(currencyIds).ToObservable(),
                                (eventInfoResponse, searchItemsResponse) => new { World = data.world, Event = eventInfoResponse.Result, Items = searchItemsResponse.Result }
                                )
                            .ObserveOnMainThread();
                    })
                .SelectMany(data => {
                    // With no event BGM, the chain loads "bgm_04" but passes an empty string on as
                    // bgmUri, which is what PlayBGM then receives.
                    if (string.IsNullOrEmpty(data.Event.BackgroundMusicUri))
                    {
                        // Take(1) lets the chain continue exactly once, on the first emission of
                        // the load.
                        return SingletonMonoBehaviour<AudioManager>.Instance.LoadBGM("bgm_04")
                                .Take(1)
                                .Select(_ => new { bgmUri = "", Data = data });
                    }

                    return SingletonMonoBehaviour<AudioManager>.Instance.LoadBGM(data.Event.BackgroundMusicUri)
                                .Take(1)
                                .Select(_ => new { bgmUri = data.Event.BackgroundMusicUri, Data = data });
                })
                .Select(data =>
                {
                    SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM(data.bgmUri);
                    return data.Data;
                })
                .SelectMany(
                    data =>
                    {
                        // 集計タイプの判定
                        if (EventTypes.Collection.Equals(data.Event.EventType))
                        {
                            // A Collection-type event with display spines counts as Collaboration,
                            // one without spines as Dimaito, and any other event type as
                            // Collection. CollectionFooter repeats this rule to pick its quest
                            // button sprite, so the two must stay in step.
                            if (data.Event.DisplaySpines.Count > 0)
                            {
                                // コラボ
                                this.collectionType = CollectionType.Collaboration;
                            }
                            else
                            {
                                // ディマイト
                                this.collectionType = CollectionType.Dimaito;
                            }
                        }
                        else
                        {
                            this.collectionType = CollectionType.Collection;
                        }


                        // Holds the loads that must finish before the scene reports ready; it
                        // stays empty for Collection and Dimaito.
                        var observables = new List<IObservable<Unit>>();

                        switch (this.collectionType)
                        {
                            case CollectionType.Collection:
                                // 何もしない。
                                break;
                            case CollectionType.Collaboration:
                                // 前景画像
                                observables.Add(SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage($"events/{this.args.EventId}/front_image.png")
                                    .Do(sprite =>
                                    {
                                        this.logoImage.sprite = sprite;
                                    })
                                    .AsUnitObservable());

                                var random = new System.Random();
                                // Picks one spine uniformly: with three spines, Next(3) returns 0,
                                // 1 or 2 and indexes the list.
                                var bossSpineId = data.Event.DisplaySpines[random.Next(data.Event.DisplaySpines.Count)];
                                observables.Add(SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.CreateCharaStandPrefab(bossSpineId.ToString(), this.bossImage.transform, StandImageType.Body)
                                    .AsUnitObservable());
                                break;
                            case CollectionType.Dimaito:
                                // 何もしない。
                                break;
                            default:
                                // 何もしない
                                break;
                        }

                        // Passing BackAction makes the footer's back button go through this
                        // scene's panel-aware logic instead of always leaving.
                        this.footer.SetupFooter(data.Event, data.World, data.Event.StartDate, data.Event.EndDate, data.Event.ExchangeEndDate.Value, this.BackAction);
                        this.collectionPanel.SetupPanel(eventId, data.Items, data.Event);
                        this.collectionVote.Setup(data.World.Event);

                        // Emits once every queued asset load has completed, which lets the
                        // subscription below fire.
                        return Observable.WhenAll(observables);
                    })
                .Subscribe(_ =>
                {
                    // シーン生成を通知する
                    onSceneInitialized.OnNext(Unit.Default);
                    // Completing right after the single OnNext means the scene reports that it is
                    // initialized only once.
                    onSceneInitialized.OnCompleted();
                })
                .AddTo(this);
        }

        /// <summary>
        /// 戻るボタン押下時の挙動
        /// </summary>
        private void BackAction()
        {
            // From the achievement panel, back closes it and resets the type to Default, so the
            // next press leaves the scene. Quest and Rule ignore the press, and Default or any
            // other value returns to the previous scene.
            switch (PanelManager.Instance.CollectionPanelType)
            {
                case CollectionPanelType.Archievement:
                    this.collectionPanel.CloseArchievementPanel();
                    PanelManager.Instance.CollectionPanelType = CollectionPanelType.Default;
                    break;
                case CollectionPanelType.Quest:
                case CollectionPanelType.Rule:
                    break;
                default:
                    SceneChanger.Instance.Prev(null, new FadeTransition(FadeTransition.Control.Auto));
                    break;
            }
        }
    }
}
