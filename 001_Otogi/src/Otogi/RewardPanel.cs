/*
 * Fills the reward panel according to the event type. It writes point totals for unison, raid or
 * Fincarnation events. For non-raid events past the exchange end date it greys out the mission
 * area and stops. Otherwise it shows the next mission's name and reward, or a complete image when
 * no mission is left. Last, it rewires the reward button so that a click fetches the event
 * missions and opens the scroll panel with them.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Otogi.ApiClients;
using Events = Otogi.ApiClients.Events;
using System;
using UniRx.Async;

namespace Otogi
{
    public class RewardPanel : MonoBehaviour
    {
        [Header("RaidEvent")]
		[SerializeField] Text raidPointText = default;//目前擊殺傷害
		[SerializeField] Text killPointText = default;
		[SerializeField] ItemIcon raidBossIcon = default;

        [Header("UnisonEvent")]
        [SerializeField] Text unisonTotalPointText = default;//總傷害

        [Header("RewardEvent")]
        [SerializeField] Text missionTitleText = default;//任務文字
        [SerializeField] ItemIcon nextRewardIcon = default;
        [SerializeField] Image completeImage = default;

        [Header("Common")]
        [SerializeField] Button rewardButton = default;
        [SerializeField] RewardScrollPanel scrollPanel = default;

        public void SettingRewardPanel(EventViewModel eventViewModel, DateTime startDate, DateTime endDate, DateTime exchangeDate)
        {
            if(eventViewModel.EventType == EventTypes.UnisonBossEvent && eventViewModel.UnisonBoss != null){
                unisonTotalPointText.text = eventViewModel.UnisonBoss.CurrentPoints.ToString();
            }

				if (eventViewModel.EventType == EventTypes.RaidBossEvent){
					raidPointText.text = $"{eventViewModel.Raid.CurrentPoints}";
					killPointText.text = $"{eventViewModel.Raid.KillCount}";
					raidBossIcon.SetItem(ItemType.RaidBoss, eventViewModel.Raid.ThumbnailSerialNo);
				}

			// Fincarnation events reuse the unison total text to show PointsQuantity.
			if (eventViewModel.EventType == EventTypes.Fincarnation){
                unisonTotalPointText.text = eventViewModel.PointsQuantity.ToString();
            }

            // For example, an exchangeDate of 10:00 UTC checked at 10:01 UTC greys the panel and
            // returns early. The mission text is cleared, and no new click handler is attached.
            if (DateTime.UtcNow > exchangeDate && eventViewModel.EventType != EventTypes.RaidBossEvent){
                this.missionTitleText.text = string.Empty;
                // Each channel is 89/255, which tints the icon and the button grey.
                this.nextRewardIcon.GetComponent<Image>().color = new Color(1f / 255f * 89, 1 / 255f * 89, 1 / 255f * 89);
                this.rewardButton.GetComponent<Image>().color = new Color(1f / 255f * 89, 1 / 255f * 89, 1 / 255f * 89);
                return;
            }

            if (eventViewModel.EventMission != null && eventViewModel.EventType != EventTypes.RaidBossEvent)
            {
                // The null-coalescing ?? "" keeps the text empty rather than null.
                this.missionTitleText.text = eventViewModel.EventMission.MissionName ?? "";
                this.nextRewardIcon.SetItem(eventViewModel.EventMission.ItemType, eventViewModel.EventMission.ItemId);
            }

            // With no mission left, the complete image replaces the next-reward icon. Raid events
            // with no mission also reach this branch.
            if (eventViewModel.EventMission == null){
                this.completeImage.gameObject.SetActive(true);
                this.nextRewardIcon.gameObject.SetActive(false);
            }

            // Clears listeners added to onClick earlier before the new handler is attached.
            this.rewardButton.onClick.RemoveAllListeners();
            this.rewardButton.OnClickWithLock(LockScopes.Scene, (unlock, observable) => observable.Select(_ =>
            {
                // Non-raid events pass null; raid events ask only for RaidBossResult and
                // BossDescription missions.
                var targetEvents = eventViewModel.EventType == EventTypes.RaidBossEvent
								? new[] { Events.RaidBossResult, Events.BossDescription }
								: null;
				OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().GetEventMissionsAsync(eventViewModel.Id, targetEvents).ToObservable().ObserveOnMainThread().SelectMany((response) => 
				{
                    this.scrollPanel.gameObject.SetActive(true);
					this.scrollPanel.SettingContentData(response.Result.ToArray(), eventViewModel, startDate, endDate, exchangeDate);
                    return Observable.ReturnUnit();
				}).Subscribe().AddTo(this);
				// Unlocking happens as soon as the request starts, not when its response arrives.
				unlock();
				return Unit.Default;
            })).AddTo(this);
        }
    }
}
