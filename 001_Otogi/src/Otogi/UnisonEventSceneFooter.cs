/*
 * Fills the event footer with the event dates and wires the back, rule, quest and retire buttons
 * for one event. InitializeUnisonPage calls it on every load and refresh, so each button clears
 * its onClick listeners before it subscribes again. A confirmed retire calls the leave-party API
 * and, if that succeeds, asks the scene to rebuild with isRefresh, which runs this method again.
 */
using System;
using System.Linq;
using System.Globalization;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using UniRx;
using Otogi.ApiClients.Util;

namespace Otogi{
    public class UnisonEventSceneFooter : MonoBehaviour
    {
        [SerializeField] QuestListPanel questListPanel = default;
        [SerializeField] Text startAndEndDateText = default;
        [SerializeField] Text exchangeEndDateText = default;

        [SerializeField] Button backButton = default;
        [SerializeField] Button ruleButton = default;
        [SerializeField] Button retireButton = default;
        [SerializeField] Button questButton = default;
        [SerializeField] UnisonEventScene unisonEventScene = default;
        [SerializeField] RuleWindow ruleWindow = default;

        /// <summary>
        /// Day names from the "ddd" format specifier are taken from this culture.
        /// </summary>
        private CultureInfo twCultureInfo = new CultureInfo("zh-TW");

        public void SettingFooterButton(Otogi.ApiClients.EventViewModel eventViewModel, DateTime startDate, DateTime endDate, DateTime exchangeDate)
        {
            // Shows the start date with its weekday, then the end date with its weekday and time.
            startAndEndDateText.text = startDate.ToString("yyyy年MM月dd日(ddd)", twCultureInfo) + "～" + endDate.ToString("yyyy年MM月dd日(ddd)HH:mm", twCultureInfo) + "為止";
            exchangeEndDateText.text = exchangeDate.ToString("MM月dd日HH:mm", twCultureInfo) + "為止";

            var worldIds = eventViewModel.Worlds;

            // Removes onClick listeners left by an earlier call so click handlers do not pile up
            // on repeated setup.
            backButton.onClick.RemoveAllListeners();
            backButton.OnClickAsObservableWithEffect()
            .Subscribe(_ =>
            {
                SceneChanger.Instance.Prev(null, new FadeTransition(FadeTransition.Control.Auto));
            })
            .AddTo(this);

            ruleButton.onClick.RemoveAllListeners();
            ruleButton.OnClickAsObservableWithEffect()
            .Subscribe(_ =>
            {
                ruleWindow.Show(new RuleWindow.Arguments(orinnaiEventReleaseId: eventViewModel.Id));
            })
            .AddTo(this);

            // Once server time is past the end date, the quest button is only made
            // non-interactable and its listeners are left as they are.
            if(GlobalDataManager.Instance.GetServerTime() > endDate)
            {
                questButton.interactable = false;
            }
            else
            {
                questButton.onClick.RemoveAllListeners();
                questButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                        // Opens the quest list at the first location returned for this event id;
                        // First() throws if Locations is empty.
                        Otogi.ApiClients.OtogiApiClientCreator.Instance.GetApiClient<Otogi.ApiClients.WorldsClient>().GetWorldsDetailsAsync(eventViewModel.Id).ToObservable()
                        .ObserveOnMainThread()
                        .Subscribe(response =>
                        {
                            questListPanel.Show(response.Result.Locations.First().Id, isTabShow: true, isFooterHidden: true, bossRoomVisible: false, dailyChallengesVisible: false, isTabButtonsInteractionEnable: false, Otogi.ApiClients.QuestType.Event);
                        }).AddTo(this);
                })
                .AddTo(this);
                
            }

            // Retire appears only when the boss has HP; otherwise it stays hidden, as the scene
            // left it.
            if(eventViewModel.UnisonBoss.MaxHp > 0)
            {
                retireButton.gameObject.SetActive(true);
                retireButton.onClick.RemoveAllListeners();
                retireButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    Dialog.Show(new YesNoDialog.Arguments(
                        "確認",
                        "確定要退出嗎？\n退出後可能無法進入相同房間。",
                        "是",
                        "否",
                        result =>
                        {
                            // Only the Yes result sends the leave request; No just closes the
                            // dialog.
                            if (result == YesNoDialog.Result.Yes)
                            {
                                Otogi.ApiClients.OtogiApiClientCreator.Instance.GetApiClient<Otogi.ApiClients.EventsClient>().LeaveEventPartyAsync(eventViewModel.Id).ToObservable()
                                .ObserveOnMainThread()
                                .Subscribe(response =>
                                {
                                    // A true result rebuilds the page with isRefresh, which
                                    // removes the current boss model and fetches the event again;
                                    // false leaves the screen unchanged.
                                    if(response.Result)
                                    {
                                        unisonEventScene.InitializeUnisonPage(isRefresh: true);
                                    }
                                }).AddTo(this);
                            }
			            }
				    ));
                })
                .AddTo(this);
            }
        }
    }
}
