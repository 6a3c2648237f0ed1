/*
 * Builds the event reward screen for the event whose id arrives in the scene context. SceneAwake
 * sets up the shared header, including a left-top button that goes back to the home top scene,
 * then loads the event's background image and starts a music track. SceneStart shows the
 * navigation character, refreshes global data and then fetches the event info. It uses the
 * response to set up the panels and signals onSceneInitialized once. SceneStart reads sceneArg,
 * which only SceneAwake sets, so SceneAwake must run first.
 */
using System.Linq;
using UnityEngine;
using Albevio;
using UnityEngine.UI;
using UniRx;
using UniRx.Async;
using Otogi.ApiClients;

namespace Otogi
{
    public class RewardEventScene : SceneBase
    {
        /// <summary>
        /// Passed as the scene context; EventId picks both the background image path and the event
        /// fetched in SceneStart.
        /// </summary>
        public class Arguments
        {
            public int EventId;
        }

        [SerializeField] RewardEventSceneFooter sceneFooter = default;
        [SerializeField] ExchangePanel exchangePanel = default;
        [SerializeField] RewardPanel rewardPanel = default;
        [SerializeField] RewardEventSceneKeyPanel keyPanel = default;
        [SerializeField] SceneConstNavigation navi = default;
        [SerializeField] Image backgroundImage = default;
        /// <summary>
        /// Index 0 is the left-top button image and index 1 the title image, so at least two
        /// sprites are needed.
        /// </summary>
        [SerializeField] Sprite[] headerSprites = default;
        [SerializeField] RuleWindow ruleWindow = default;
        /// <summary>
        /// Null until the event info response arrives in SceneStart.
        /// </summary>
        EventViewModel eventViewModel = default;
        Arguments sceneArg;

        public override void SceneAwake(object context, object result, Transition transition)
        {
            Debug.Log("RewardEventScene Awake");
            sceneArg = context as Arguments;

            var header = SingletonMonoBehaviour<OutGameHeader>.Instance;
            header.SetLeftTopButtonView(string.Empty, this.headerSprites[0]);
            header.OnLeftTopButtonClick().Subscribe(_ =>
            {
                SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.HomeTop, null, new FadeTransition(FadeTransition.Control.Auto));
            }).AddTo(this);
            header.SetTitle(string.Empty, this.headerSprites[1]);

            // For example, EventId 12 gives "events/12/background.png".
            var imagePath = $"events/{sceneArg.EventId}/background.png";
            SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage(imagePath).Subscribe(spr => 
            {
                this.backgroundImage.sprite = spr;
            }).AddTo(this);

            // Take(1) plays the track at most once, even if the load stream emits again;
            // ObserveOnMainThread moves the play call onto Unity's main thread.
            SingletonMonoBehaviour<AudioManager>.Instance.LoadBGM("bgm_04").Take(1).ObserveOnMainThread().Subscribe(_ =>
            {
                SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("bgm_04");
            });
            Debug.Log("RewardEventScene Awake Finish");
        }

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            this.navi.ShowNavigationCharacter()
            .Subscribe()
            .AddTo(this);

			// The event info is requested only after UpdateAtom emits, and the response is handled
			// on the main thread.
			GlobalDataManager.Instance.UpdateAtom()
			.ObserveOnMainThread()
			.SelectMany(_ => Observable.ReturnUnit())
			.SelectMany(_ => OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().GetEventInfoAsync(this.sceneArg.EventId).ToObservable().ObserveOnMainThread())
			.Subscribe((response) =>
			{
				this.eventViewModel = response.Result;
                // The rule window opens only after the tutorial image has downloaded; the sprite
                // itself is not used, so the download only gates the window.
                if (this.eventViewModel.IsFirstVisit && this.eventViewModel.FirstVisitGifts.Count > 0){
                    SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage($"events/{this.eventViewModel.Id}/tutorial_{1}.png").Subscribe(spr =>
                    {
                        this.ruleWindow.Show(new RuleWindow.Arguments(this.eventViewModel.Id, null));
                    }).AddTo(this);
                }
                
                if (this.eventViewModel.MiniGame != null){
                    this.exchangePanel.gameObject.SetActive(true);
                }

                // The key panel appears only when at least one world has the Key category.
                if (this.eventViewModel.Worlds.Where(wd => wd.WorldCategory == Constant.WorldCategories.Key).Any()){
                    this.keyPanel.gameObject.SetActive(true);
                    this.keyPanel.SettingKeyQuantity(this.eventViewModel);
                }

				this.sceneFooter.SettingFooterButton(this.eventViewModel, this.eventViewModel.StartDate, this.eventViewModel.EndDate, this.eventViewModel.ExchangeEndDate.Value);
				this.rewardPanel.SettingRewardPanel(this.eventViewModel, this.eventViewModel.StartDate, this.eventViewModel.EndDate, this.eventViewModel.ExchangeEndDate.Value);

				// OnNext followed by OnCompleted reports initialization exactly once, after every
				// panel has been given the event data.
				onSceneInitialized.OnNext(Unit.Default);
				onSceneInitialized.OnCompleted();
			})
			.AddTo(this);
        }
    }
}
