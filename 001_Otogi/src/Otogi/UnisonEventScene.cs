/*
 * Drives the event screen for one event, whose Arguments arrive as the scene context. SceneAwake
 * sets up the header, wires its left-top button back to the home scene and starts the background
 * music. SceneStart downloads the two event images and only then calls InitializeUnisonPage. That
 * method refreshes global data, fetches event info and sets up the footer, reward and exchange
 * panels. When the event has a boss with MaxHp above zero, it also shows the boss model, whose
 * instance is kept in spinePrefab so later refreshes can reuse or replace it.
 */
using System;
using System.Linq;
using UnityEngine;
using Albevio;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;
using Otogi.ApiClients.Util;

namespace Otogi
{
    public class UnisonEventScene : SceneBase
    {
        [SerializeField] private UnisonEventSceneFooter sceneFooter = default;
        [SerializeField] private ExchangePanel exchangePanel = default;
        [SerializeField] private RewardPanel rewardPanel = default;
        [SerializeField] private UnisonEventRoomPanel roomPanel = default;
        [SerializeField] private UnisonBossStatusPanel statusPanel = default;
        [SerializeField] private SceneConstNavigation navi = default;
        [SerializeField] private Image backgroundImage = default;
        [SerializeField] private Image backgroundFrontImage = default;
        [SerializeField] private Sprite leftTopSprite = default;
        [SerializeField] private Sprite titleSprite = default;
        [SerializeField] private Transform unisonBossCameraTF = default;

        /// <summary>
        /// Holds the instantiated boss object, not the loaded asset; null means no boss is shown
        /// yet, which makes InitializeUnisonPage load one.
        /// </summary>
        private GameObject spinePrefab;

        private Otogi.ApiClients.EventViewModel eventViewModel;
        public static bool IsPerformance = true;
        private Arguments sceneArg = default;
        public class Arguments
        {
            public int EventId;
            public bool IsAfterBattle;
        }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            Debug.Log("UnisonEventScene Awake");
            // context must be an Arguments instance, because SceneStart and InitializeUnisonPage
            // read EventId and IsAfterBattle from sceneArg.
            sceneArg = context as Arguments;
			OutGameHeader outGameHeader = SingletonMonoBehaviour<OutGameHeader>.Instance;
			outGameHeader.SetLeftTopButtonView("", leftTopSprite);
			outGameHeader.SetTitle("", titleSprite);
			// AddTo(this) disposes the subscription together with this component, so the handler
			// does not outlive the scene.
			outGameHeader.OnLeftTopButtonClick()
				.Subscribe(_ =>
				{
					SceneChanger.Instance.Next(
						UnityConstants.UnitySceneNames.HomeTop,
						null,
						new FadeTransition(FadeTransition.Control.Auto),
						true
					);
				})
				.AddTo(this);

            // Take(1) plays the track once after the first load result, and ObserveOnMainThread
            // moves playback onto Unity's main thread.
            SingletonMonoBehaviour<AudioManager>.Instance.LoadBGM("bgm_04")
            .Take(1)
            .ObserveOnMainThread()
            .Subscribe(_ =>
            {
                SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("bgm_04");
            });
            Debug.Log("UnisonEventScene Awake Finish");
		}
        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // WhenAll waits for both downloads and returns the sprites in argument order, so
            // sprites[0] is the background and sprites[1] is the front image; page setup starts
            // only after both arrive.
            Observable.WhenAll(
                SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage($"events/{sceneArg.EventId}/background.png"),
                SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage($"events/{sceneArg.EventId}/top.png")
            )
            .Subscribe(sprites =>
            {
                backgroundImage.sprite = sprites[0];
                backgroundFrontImage.sprite = sprites[1];
                InitializeUnisonPage(onSceneInitialized);
            });

            // Runs alongside the image downloads and does not wait for page setup.
            navi.ShowNavigationCharacter().Subscribe().AddTo(this);
        }

        /// <summary>
        /// SceneStart passes its subject, while the footer's retire flow passes only isRefresh:
        /// true, so scene readiness is signalled just once.
        /// </summary>
        public void InitializeUnisonPage(Subject<Unit> onSceneInitialized = null, bool isRefresh = false)
        {
            // Destroying the current boss object and clearing the field forces the MaxHp branch
            // below to load the boss again instead of reusing the old object.
            if(isRefresh)
            {
                if(spinePrefab != null)
                {
                    Destroy(spinePrefab);
                }
                spinePrefab = null;
            }
            // SelectMany makes the event-info request wait until UpdateAtom emits.
            GlobalDataManager.Instance.UpdateAtom()
                .SelectMany(_ =>
                Otogi.ApiClients.OtogiApiClientCreator.Instance.GetApiClient<Otogi.ApiClients.EventsClient>().GetEventInfoAsync(sceneArg.EventId).ToObservable())
            .ObserveOnMainThread()
            .SelectMany(response =>
            {
                // Retire, room and status views are hidden on every pass; the footer turns retire
                // back on only when the boss has HP.
                sceneFooter.transform.Find("RetireButton").gameObject.SetActive(false);
                roomPanel.gameObject.SetActive(false);
                statusPanel.gameObject.SetActive(false);
                eventViewModel = response.Result;
                sceneFooter.SettingFooterButton(eventViewModel, eventViewModel.StartDate, eventViewModel.EndDate,(DateTime)eventViewModel.ExchangeEndDate);
                rewardPanel.SettingRewardPanel(eventViewModel, eventViewModel.StartDate, eventViewModel.EndDate, (DateTime)eventViewModel.ExchangeEndDate);
                exchangePanel.SettingExchangePanel(eventViewModel);
                return Observable.ReturnUnit();
            })
            .Subscribe(_ =>
            {
                // Null on refreshes, so the scene-initialized signal is sent only during the first
                // load.
                if(onSceneInitialized != null)
                {
                    onSceneInitialized.OnNext(Unit.Default);
                    onSceneInitialized.OnCompleted();
                }

                // A MaxHp of zero or less takes the else branch, which fades the front image back
                // to fully opaque.
                if(eventViewModel.UnisonBoss.MaxHp > 0)
                {
                    if(spinePrefab == null)
                    {
                        // After a 1 second delay, the front image fades to transparent over 0.25
                        // seconds before the boss model loads; TakeUntilDisable stops the load if
                        // this object is disabled first.
                        DOTween.ToAlpha(() => backgroundFrontImage.color, alpha => backgroundFrontImage.color = alpha, 0f, 0.25f).SetDelay(1f).OnComplete(() =>
                        {
                            SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.LoadCharaSpinePrefab(eventViewModel.UnisonBoss.SerialNumber).TakeUntilDisable(gameObject)
                            .Subscribe(prefab =>
                            {
                                // The position is given in world space, and the object is parented
                                // under the boss camera transform so UnisonBossDestroy can find
                                // it.
                                spinePrefab = Instantiate(prefab, new Vector3(0, -.5f, 10), Quaternion.identity, unisonBossCameraTF);
                                roomPanel.SettingRoomData(eventViewModel.UnisonBoss);
                                statusPanel.SettingBossStatusPanel(eventViewModel, sceneArg.IsAfterBattle);
                            }).AddTo(this);
                        });
                    }
                    else
                    {
                        // The boss object already exists, so only the panels are updated with the
                        // new data.
                        roomPanel.SettingRoomData(eventViewModel.UnisonBoss);
                        statusPanel.SettingBossStatusPanel(eventViewModel, sceneArg.IsAfterBattle);
                    }
                }
                else
                {
                    DOTween.ToAlpha(() => backgroundFrontImage.color, alpha => backgroundFrontImage.color = alpha, 1f, 0.25f).SetDelay(1f);
                }

            })
            .AddTo(this);

        }

        /// <summary>
        /// Destroys every child of the boss camera transform; Destroy waits until the end of the
        /// frame, so it is fine to call it while iterating the children.
        /// </summary>
        public void UnisonBossDestroy()
        {
            foreach (Transform child in unisonBossCameraTF)
            {
              Destroy(child.gameObject);
            }
        }
    }
}
