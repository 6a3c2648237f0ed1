/*
 * Fills one reward row from an EventMissionViewModel and wires its two buttons. The info button
 * opens a RewardPopupWindow for the item. The receive button's look and behaviour depend on the
 * mission state: dimmed if not completed, switched to the second sprite if already received, or
 * otherwise made clickable to claim the gift through the API. Every subscription goes into
 * autoDispose. That bag is cleared on each call and disposed with the object, so the row can be
 * rebound safely.
 */
using Otogi.ApiClients;
using Albevio.ApiClients;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


namespace Otogi
{
	public class RewardItemData : MonoBehaviour
	{
        /// <summary>
        /// Serializable so the row's widgets can be assigned in the Inspector as one group.
        /// </summary>
        [Serializable]
        private class RewardItem
        {
            public ItemIcon ItemIcon;
            public Text ItemName;
            public Text Description;
            public Button ReceiveButton;
            public Button PopOpenButton;
        }

        [SerializeField]
		RewardScrollPanel scrollPanel;
        [SerializeField]
        RewardItem rewardItem;
        [SerializeField]
        RewardPopupWindow rewardWindow;
        [SerializeField]
        Sprite[] buttonSprites;

        CompositeDisposable autoDispose = new CompositeDisposable();
        bool canReceive;

        private void OnDestroy() => autoDispose.Dispose();

        public void SettingRewardData(EventMissionViewModel mission)
        {
            // Drops the previous mission's subscriptions first, so re-binding this row, including
            // the recursive call below, never stacks click handlers.
            autoDispose.Clear();
            rewardItem.ItemIcon.SetItem(mission.ItemType, mission.ItemId);
            rewardItem.ItemName.text = mission.ItemName;
            rewardItem.Description.text = mission.MissionName;
            // ThrottleFirst ignores further clicks within one second of an accepted click, so
            // rapid taps open the popup once.
            rewardItem.PopOpenButton
                .OnClickAsObservableWithEffect()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Subscribe(_ =>
                {
                    var arguments = new RewardPopupWindow.Arguments(mission.ItemType, mission.ItemId);
                    rewardWindow.Show(arguments);
                })
                .AddTo(autoDispose);

            // Resets colours and sprite to their defaults before the state branches, because a
            // reused row may still show the look of an earlier mission.
            rewardItem.ReceiveButton.GetComponent<Image>().color = new Color(1, 1, 1);
            rewardItem.ItemIcon.GetComponent<Image>().color = new Color(1, 1, 1);
            rewardItem.ReceiveButton.GetComponent<Image>().sprite = buttonSprites[0];
            if (!mission.IsCompleted)
            {
                rewardItem.ReceiveButton.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f);
            }
            else if (mission.IsReceived)
            {
                rewardItem.ReceiveButton.GetComponent<Image>().sprite = buttonSprites[1];
            }
            else
            {
                rewardItem.ReceiveButton
                    .OnClickAsObservableWithEffect()
                    .Take(1)
                    .SelectMany(_ =>
                    {
                        // While a send is in flight, canReceive stays true, so any repeat emission
                        // is swallowed instead of sending the gift twice.
                        if (canReceive)
                            return Observable.Empty<Unit>();
                        canReceive = true;
                        return Observable.ReturnUnit();
                    })
                    .SelectMany(_ => OtogiApiClientCreator.Instance.GetApiClient<UMissionsClient>().SendGiftAsync(mission.Id).ToObservable())
                    .ObserveOnMainThread()
                    .Subscribe(response =>
                    {
                        if (response.Result != null)
                        {
                            Dialog.Show<OKDialog>(new OKDialog.Arguments($"獲得 {mission.ItemName}"));
                            mission.IsReceived = true;
                            scrollPanel.UpdateCurrentEventMissions(mission);
                            // Re-running setup with IsReceived now true takes the received branch.
                            // That branch swaps the sprite and leaves no claim subscription.
                            SettingRewardData(mission);
                        }
                        canReceive = false;
                    })
                    .AddTo(autoDispose);
            }
        }
    }
}
