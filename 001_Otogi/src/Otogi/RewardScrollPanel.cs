/*
 * Drives a slide-in panel that lists event mission rewards, shows the event and exchange
 * deadlines, and lets the player claim every completed reward of one category with a single server
 * call. SettingContentData fills the list and wires the back, receive-all and, for the accumulate
 * type, two tab buttons. It adds all these subscriptions to one shared CompositeDisposable and
 * clears that first, because a successful receive-all calls SettingContentData again to rebuild
 * the view. The mission array is shared state: receive-all and UpdateCurrentEventMissions both set
 * IsReceived on its elements. The receive-all button's interactable flag is worked out from that
 * array for the category held in rewardType.
 */
using DG.Tweening;
using Otogi.ApiClients;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Events = Otogi.ApiClients.Events;

namespace Otogi
{
	public class RewardScrollPanel : MonoBehaviour
	{
        [Header("Common")]
        [SerializeField]
        GameObject backgroundPanel;
        [SerializeField]
        RespondToLayoutElement respond;
        [SerializeField]
        Button backButton;
        [SerializeField]
        Button allReceiveButton;
        [SerializeField]
        TextsScrollWindow textsScrollWindow;
        [SerializeField]
        Text startAndEndDateText;
        [SerializeField]
        Text exchangeEndDateText;

        [Header("RaidEvent")]
        [SerializeField]
        Button raidPointsButton;
        [SerializeField]
        Button killPointsButton;


        /// <summary>
        /// Chooses the layout: RaidAccumulate enables the two-tab view, while Raid and RaidProgress
        /// fix the category that receive-all sends.
        /// </summary>
        [SerializeField]
        EventTypes type;

        /// <summary>
        /// RewardScrollPanel顯示的委託
        /// </summary>
        EventMissionViewModel[] currentEventMissions;
        /// <summary>
        /// collectMissios就是RewardName為積分，TAB Name為集積點獎勵
        /// </summary>
        IEnumerable<EventMissionViewModel> collectMissions;
        IEnumerable<EventMissionViewModel> enemyKillMissions;
        /// <summary>
        /// 全部領取會使用到RewardType
        /// </summary>
        Events rewardType = Events.RaidProgress;


        /// <summary>
        /// Supplies the weekday names and calendar used by the ddd patterns in the date texts.
        /// </summary>
        CultureInfo twCultureInfo = new CultureInfo("zh-TW");

        /// <summary>
        /// Holds every button subscription made by SettingContentData, so they are dropped together
        /// on a rebuild or on destroy.
        /// </summary>
        CompositeDisposable autoDispose = new CompositeDisposable();

        private void OnDestroy() => autoDispose.Dispose();

        public void SettingContentData(EventMissionViewModel[] eventMissions, EventViewModel eventViewModel,
            DateTime startDate, DateTime endDate, DateTime exchangeDate)
        {
            // Without this clear, each rebuild after receive-all would add another click handler
            // to every button, and one tap would send duplicate API calls.
            autoDispose.Clear();
            // Starts 600 units down and eases up to -2.5 in 0.25 s, so every rebuild replays the
            // slide-in.
            backgroundPanel.transform.localPosition = new Vector3(0, -600);
            backgroundPanel.transform.DOLocalMoveY(-2.5f, 0.25f).SetEase(Ease.OutExpo);
            startAndEndDateText.text = $"{startDate.ToString("yyyy年MM月dd日(ddd)", twCultureInfo)}～{endDate.ToString("yyyy年MM月dd日(ddd)HH:mm", twCultureInfo)}為止";
            exchangeEndDateText.text = $"{exchangeDate.ToString("MM月dd日HH:mm", twCultureInfo)}為止";

            currentEventMissions = eventMissions;

            // Take(1) ends the subscription after one click; the panel is hidden only when the
            // slide-out tween completes.
            backButton.OnClickAsObservableWithEffect().Take(1)
                .Subscribe(_ =>
                {
                    backgroundPanel.transform.DOLocalMoveY(-600, 0.25f).SetEase(Ease.InExpo)
                    .OnComplete(() => gameObject.SetActive(false));
                })
                .AddTo(autoDispose);

            // When no mission is both completed and unreceived there is nothing to claim, so the
            // button starts disabled; outside RaidAccumulate nothing here re-enables it.
            if (!currentEventMissions.Where(em => em.IsCompleted && !em.IsReceived).Any())
            {
                allReceiveButton.interactable = false;
            }

            //全部領取
            allReceiveButton.OnClickAsObservableWithEffect()
                .SelectMany(_ =>
                {
                    // Disabled at once, so a second tap cannot send another request while this one
                    // is pending.
                    allReceiveButton.interactable = false;

                    // For RaidAccumulate neither case matches, so rewardType keeps the tab's
                    // value, for example EnemyKill after the kill tab was chosen.
                    switch (type)
                    {
                        case EventTypes.Raid:
                            rewardType = Events.Raid;
                            break;
                        case EventTypes.RaidProgress:
                            rewardType = Events.RaidProgress;
                            break;
                    }

                    var list = new List<Events>()
                    {
                        rewardType
                    };
                    var eventTypes = list.AsEnumerable();

                    // ObserveOnMainThread brings the response back to Unity's main thread before
                    // any UI object is touched.
                    return OtogiApiClientCreator.Instance.GetApiClient<EventsClient>()
                        .ReceiveAllEventMissionsAsync(eventViewModel.Id, eventTypes)
                        .ToObservable()
                        .ObserveOnMainThread();
                })
                .Subscribe(response =>
                {
                    if(response.Result)
                    {
                        List<string> items = new List<string>();
                        // Only missions of the claimed category are marked, matching what the
                        // server was asked to grant; their item names fill the result window.
                        foreach (var em in currentEventMissions.Where(em => em.IsCompleted && !em.IsReceived).Where(em => em.EventType == rewardType))
                        {
                            em.IsReceived = true;
                            items.Add(em.ItemName);
                        }
                        textsScrollWindow.Show(new TextsScrollWindow.Arguments(response.Result, items.ToArray()));
                        // Rebuilds the panel from the updated array; in the accumulate layout this
                        // also resets the view to the points tab and sets rewardType back to
                        // RaidProgress.
                        SettingContentData(currentEventMissions, eventViewModel, startDate, endDate, exchangeDate);
                    }
                })
                .AddTo(autoDispose);

            if (type == EventTypes.RaidAccumulate)
            {
                // ToArray fixes the set of mission objects each tab lists; IsReceived changes
                // still show because the objects are shared with currentEventMissions.
                collectMissions = currentEventMissions
                    .Where(em => em.EventType == Events.RaidProgress)
                    .ToArray();
                enemyKillMissions = currentEventMissions
                    .Where(em => em.EventType == Events.EnemyKill)
                    .ToArray();

                if (!collectMissions.Where(em => em.IsCompleted && !em.IsReceived).Any())
                {
                    allReceiveButton.interactable = false;
                }

                /////  開場先預設顯示分數
                {
                    // The points tab opens first, so its button is disabled as the active tab and
                    // receive-all targets RaidProgress.
                    raidPointsButton.interactable = false;
                    killPointsButton.interactable = true;
                    rewardType = Events.RaidProgress;
                    respond.Setting(collectMissions.ToArray(), (mission, obj) => { obj.GetComponent<RewardItemData>().SettingRewardData(mission); }, false, 50);
                    if (!collectMissions.Where(em => em.IsCompleted && !em.IsReceived).Any())
                    {
                        allReceiveButton.interactable = false;
                    }
                    else
                    {
                        allReceiveButton.interactable = true;
                    }

                    raidPointsButton.gameObject.SetActive(true);
                    killPointsButton.gameObject.SetActive(true);
                }

                // 顯示分數的獎勵
                raidPointsButton.OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        raidPointsButton.interactable = false;
                        killPointsButton.interactable = true;

                        // Switching tabs also retargets receive-all, and the button state is
                        // worked out from this tab's list alone.
                        rewardType = Events.RaidProgress;
                        if (!collectMissions.Where(em => em.IsCompleted && !em.IsReceived).Any())
                        {
                            allReceiveButton.interactable = false;
                        }
                        else
                        {
                            allReceiveButton.interactable = true;
                        }

                        respond.Setting(collectMissions.ToArray(), (mission, obj) =>
                        {
                            obj.GetComponent<RewardItemData>().SettingRewardData(mission);
                        }, false, 50);
                        respond.ScrollToTop();

                    }).AddTo(autoDispose);

                // 顯示敵人殺數
                killPointsButton.OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        raidPointsButton.interactable = true;
                        killPointsButton.interactable = false;

                        rewardType = Events.EnemyKill;
                        // Example: a kill list with two completed, unreceived missions enables the
                        // button, and one with none disables it.
                        if (!enemyKillMissions.Where(em => em.IsCompleted && !em.IsReceived).Any())
                        {
                            allReceiveButton.interactable = false;
                        }
                        else
                        {
                            allReceiveButton.interactable = true;
                        }

                        respond.Setting(enemyKillMissions.ToArray(), (mission, obj) =>
                        {
                            obj.GetComponent<RewardItemData>().SettingRewardData(mission);
                        }, false, 50);
                        respond.ScrollToTop();

                    }).AddTo(autoDispose);
            }
            else
            {
                // Types other than RaidAccumulate list every mission together with no tabs.
                respond.Setting(currentEventMissions, (mission, obj) => { obj.GetComponent<RewardItemData>().SettingRewardData(mission); }, false, 50);
                
            }
        }

        public void UpdateCurrentEventMissions(EventMissionViewModel updateMission)
        {
            // Matches by Id and sets IsReceived on the array's own elements, so the tab lists,
            // which share these objects, see the change.
            foreach(var em in currentEventMissions.Where(cm => cm.Id == updateMission.Id))
            {
                em.IsReceived = true;
            }

            // 更新的區塊只有raid有，底下是做順利領取全部的動作修正
            if (type == EventTypes.RaidAccumulate)
            {
                // Reassigned as lazy queries, so each later enumeration reads the array as it is
                // at that moment.
                collectMissions = currentEventMissions
                    .Where(em => em.EventType == Events.RaidProgress);
                enemyKillMissions = currentEventMissions
                    .Where(em => em.EventType == Events.EnemyKill);

                // Only the active tab's list can disable the button here, and this method never
                // enables it.
                if (!enemyKillMissions.Where(em => em.IsCompleted && !em.IsReceived).Any() && rewardType == Events.EnemyKill)
                {
                    allReceiveButton.interactable = false;
                }
                if (!collectMissions.Where(em => em.IsCompleted && !em.IsReceived).Any() && rewardType == Events.RaidProgress)
                {
                    allReceiveButton.interactable = false;
                }
            }
        }
    }
}
