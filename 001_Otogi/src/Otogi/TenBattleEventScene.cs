/*
 * Runs an event scene. SceneAwake stores the incoming Arguments and wires the shared header's
 * left-top button to go back to the HomeTop scene. SceneStart loads the event's two background
 * images, starts InitializeTenBattlePage and shows the navigation character.
 * InitializeTenBattlePage refreshes global data, fetches the event info for sceneArg.EventId,
 * starts its music, and fills the footer and reward panel with the event's start, end and
 * exchange-end dates. sceneArg is set only in SceneAwake, so it must run before the other methods.
 * TenBattleBossDestroy empties the boss staging transform.
 */
using System;
using UnityEngine;
using Albevio;
using Otogi.ApiClients;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;

namespace Otogi
{
    // 十本刀Event
    public class TenBattleEventScene : SceneBase
    {
        #region const/static
        public static bool IsPerformance = true;

        public class Arguments
        {
            public int EventId;
            public bool IsAfterBattle;
        }
        #endregion

        #region Field
        [SerializeField]
        TenBattleEventSceneFooter sceneFooter = null;

        [SerializeField]
        RewardPanel rewardPanel = null;

        [SerializeField]
        SceneConstNavigation navi = null;

        [SerializeField]
        Image backgroundImage = null;

        [SerializeField]
        Image backgroundFrontImage = null;

        [SerializeField]
        Sprite leftTopSprite = null;

        [SerializeField]
        Sprite titleSprite = null;

        // ボス演出を入れる親Transform
        [SerializeField]
        Transform tenBattleBossCameraTF = null;

        // 表示用データ
        EventViewModel eventViewModel = null;

        // シーン情報
        Arguments sceneArg = null;
        #endregion Field

        #region Method
        public override void SceneAwake(object context, object result, Transition transition)
        {
            Debug.Log("TenBattleEventScene Awake");
            // The context must be an Arguments instance, because SceneStart and
            // InitializeTenBattlePage both read sceneArg.EventId.
            sceneArg = context as Arguments;

            var header = OutGameHeader.Instance;
            header.SetLeftTopButtonView(string.Empty, leftTopSprite);
            header.SetTitle(string.Empty, titleSprite);

            header.OnLeftTopButtonClick()
                .Subscribe(_ =>
                {
                    SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.HomeTop, null, new FadeTransition(FadeTransition.Control.Auto), true);
                }).AddTo(this);

            Debug.Log("TenBattleEventScene Awake Finish");
        }

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // WhenAll returns the sprites in argument order, so with EventId 12 sprites[0] comes
            // from "events/12/background.png" and sprites[1] from "events/12/top.png".
            Observable.WhenAll(
                OtogiAssetBundleManager.Instance.DownloadStaticImage($"events/{sceneArg.EventId}/background.png"),
                OtogiAssetBundleManager.Instance.DownloadStaticImage($"events/{sceneArg.EventId}/top.png")
                )
                .Subscribe(sprites =>
                {
                    backgroundImage.sprite = sprites[0];
                    backgroundFrontImage.sprite = sprites[1];
                });



            // Page setup starts at once and does not wait for the image download, so the scene may
            // report itself initialized before either sprite is assigned.
            InitializeTenBattlePage(onSceneInitialized);

            navi.ShowNavigationCharacter(null, StandImageType.StandImage)
                .Subscribe()
                .AddTo(this);
        }

        public void InitializeTenBattlePage(Subject<Unit> onSceneInitialized = null,
            bool isRefresh = false)
        {
            var atom = GlobalDataManager.Instance.UpdateAtom();
            // The event-info request runs only after the data refresh emits. It runs again for
            // each value that refresh emits.
            atom.SelectMany(_ => OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().GetEventInfoAsync(sceneArg.EventId).ToObservable())
                .ObserveOnMainThread()
                .SelectMany(response =>
                {
                    // リタイアボタンは表示しない
                    sceneFooter.transform.Find("RetireButton").gameObject.SetActive(false);

                    eventViewModel = response.Result;

                    // Take(1) means the music plays only for the first value LoadBGM emits.
                    AudioManager.Instance.LoadBGM(eventViewModel.BackgroundMusicUri)
                        .Take(1)
                        .ObserveOnMainThread()
                        .Subscribe(__ => AudioManager.Instance.PlayBGM(eventViewModel.BackgroundMusicUri));

                    sceneFooter.SettingFooterButton(eventViewModel
                        , eventViewModel.StartDate
                        , eventViewModel.EndDate
                        , eventViewModel.ExchangeEndDate.Value);

                    rewardPanel.SettingRewardPanel(eventViewModel
                        , eventViewModel.StartDate
                        , eventViewModel.EndDate
                        , eventViewModel.ExchangeEndDate.Value);

                    // Returns one unit so the subscriber below runs once for each response.
                    return Observable.ReturnUnit();
                })
                .Subscribe(_ =>
                {
                    // A refresh call made without a subject skips the signal. Otherwise the
                    // subject gets one value and is then completed.
                    if (onSceneInitialized != null)
                    {
                        onSceneInitialized.OnNext(Unit.Default);
                        onSceneInitialized.OnCompleted();
                    }
                }).AddTo(this);
        }

        public void TenBattleBossDestroy()
        {
            // Enumerating a Transform goes through its direct children. Destroy is deferred, so
            // the loop is not disturbed while it runs.
            foreach (Transform item in tenBattleBossCameraTF)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
        }
        #endregion
    }
}
