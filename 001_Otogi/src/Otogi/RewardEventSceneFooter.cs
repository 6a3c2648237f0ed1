/*
 * Wires up the event scene's footer. SettingFooterButton writes the event period and exchange
 * deadline in zh-TW culture, then finds each button in buttonsData by its Label. It subscribes
 * click handlers that go back, open the rule window, open the country map, or load the key world's
 * quest list. Every subscription is added to this component, so it ends when the component is
 * destroyed. The map button is clickable only up to the end date, and the key button is shown only
 * when the event has a Key world.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System.Linq;
using System;
using System.Globalization;
using UniRx.Async;
using Otogi.ApiClients;

namespace Otogi
{
    public class RewardEventSceneFooter : MonoBehaviour
    {
        [SerializeField] QuestListPanel questListPanel = default;
        /// <summary>
        /// Entries are looked up by Label with First(), so entries labelled Back, Rule and Map must
        /// exist, plus Key when the event has a Key world, or the lookup throws.
        /// </summary>
        [SerializeField] ButtonData[] buttonsData = default;
        [SerializeField] Text startAndEndDateText = default;
        [SerializeField] Text exchangeEndDateText = default;
        [SerializeField] RuleWindow ruleWindow = default;
        /// <summary>
        /// Every date string uses this culture, so weekday names from "ddd" come out in Traditional
        /// Chinese.
        /// </summary>
        CultureInfo twCultureInfo = new CultureInfo("zh-TW");
        [Serializable]
        class ButtonData
        {
            public string Label = default;
            public Button Button = default;
        }

        public void SettingFooterButton(EventViewModel eventViewModel, DateTime startDate, DateTime endDate, DateTime exchangeDate)
        {
            // The start shows the date and weekday only, while the end also shows hour and minute.
            this.startAndEndDateText.text = $"{startDate.ToString("yyyy年MM月dd日(ddd)", twCultureInfo)}～{endDate.ToString("yyyy年MM月dd日(ddd)HH:mm", twCultureInfo)}為止";
            this.exchangeEndDateText.text = $"{exchangeDate.ToString("MM月dd日HH:mm", twCultureInfo)}為止";
            var worlds = eventViewModel.Worlds;

            this.buttonsData.Where(bt => bt.Label == "Back").First().Button.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                SceneChanger.Instance.Prev(null, new FadeTransition(FadeTransition.Control.Auto));
            }).AddTo(this);

            this.buttonsData.Where(bt => bt.Label == "Rule").First().Button.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                // The rule window opens only once the tutorial image download emits; the sprite
                // itself is not passed on.
                SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage($"events/{eventViewModel.Id}/tutorial_{1}.png").Subscribe(spr =>
                {
                    this.ruleWindow.Show(new RuleWindow.Arguments(eventViewModel.Id, null));
                }).AddTo(this);
            }).AddTo(this);

            // Once server time is past the end date, the map button is tinted dark grey (89/255
            // per channel) and gets no click handler.
            if (GlobalDataManager.Instance.GetServerTime() > endDate){
                this.buttonsData.Where(bt => bt.Label == "Map").First().Button.GetComponent<Image>().color = new Color(1f / 255f * 89, 1 / 255f * 89, 1 / 255f * 89);
            }else{
                this.buttonsData.Where(bt => bt.Label == "Map").First().Button.OnClickAsObservableWithEffect().Subscribe(_ =>
                {
                    var normalWorld = worlds
                    .Where(wd => wd.WorldCategory == Constant.WorldCategories.Normal)
                    .FirstOrDefault();
                    var hardWorld = worlds
                    .Where(wd => wd.WorldCategory == Constant.WorldCategories.Hard)
                    .FirstOrDefault();

                    // Missing worlds fall back to id 0; for example, with only a Normal world of
                    // id 5, WorldID and NormalWorldID are 5 and HardWorldId is 0.
                    var arg = new CountryMapScene.Arguments
                    {
                        WorldID = normalWorld == null ? 0 : normalWorld.Id,
                        NormalWorldID = normalWorld == null ? 0 : normalWorld.Id,
                        HardWorldId = hardWorld == null ? 0 : hardWorld.Id,
                        Category = Constant.WorldCategories.Normal,
                        IsLandingPage = true,
                        Event = EventTypes.Top30Ranking
                    };

                    SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.CountryMap, arg, new FadeTransition(FadeTransition.Control.Auto), true);

                }).AddTo(this);
            }
            // Without a Key world, the method returns here and the Key button is neither activated
            // nor wired.
            if (worlds.Where(wd => wd.WorldCategory == Constant.WorldCategories.Key).Count() == 0){
                return;
            }
            this.buttonsData.Where(bt => bt.Label == "Key").First().Button.gameObject.SetActive(true);
            this.buttonsData.Where(bt => bt.Label == "Key").First().Button.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                // Fetches the details of the first Key world, and ObserveOnMainThread keeps the
                // panel update on Unity's main thread.
                OtogiApiClientCreator.Instance.GetApiClient<WorldsClient>().GetWorldsDetailsAsync(worlds.Where(wd => wd.WorldCategory == Constant.WorldCategories.Key).First().Id).ToObservable().ObserveOnMainThread().Subscribe(resp => {
                    var world = resp.Result;
                    // Opens the quest list at the world's first location with the unison boss
                    // battle event quest type.
                    this.questListPanel.Show(
                        world.Locations.First().Id,
                        true,
                        true,
                        false,
                        false,
                        false,
                        QuestType.Event_UnisonBossBattle);
                }).AddTo(this);

            }).AddTo(this);
        }
    }
}
