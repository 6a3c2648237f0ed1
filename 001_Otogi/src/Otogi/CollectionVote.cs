/*
 * Shows an event vote only while the event has a vote and the server time lies between its start
 * and end dates, both inclusive. Refresh fetches the ticket count and the vote details together
 * and rebuilds the candidate list. Pressing a candidate casts one ticket, and when the server
 * reports success, the view refreshes again.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Otogi.ApiClients;

namespace Otogi
{
    /// <summary>
    /// 収集イベントの投票 投票のあるイベントの開催中だけ出し、投票券の枚数と候補ごとの得票数を並べ、候補を押すと投票券を1枚投じる
    /// </summary>
    public class CollectionVote : MonoBehaviour
    {
        [SerializeField] private Text ticketCountText;
        [SerializeField] private RespondToLayoutElement candidateList;

        private int eventId;

        public void Setup(EventInfoViewModel eventInfo)
        {
            var now = GlobalDataManager.Instance.GetServerTime();
            var open = eventInfo != null && eventInfo.HasVoteEvent && eventInfo.StartDate <= now && now <= eventInfo.EndDate;
            gameObject.SetActive(open);
            if (open)
            {
                eventId = eventInfo.Id;
                Refresh();
            }
        }

        private void Refresh()
        {
            var client = OtogiApiClientCreator.Instance.GetApiClient<EventsClient>();
            client.GetInfoVoteAsync(eventId).ToObservable()
                .Zip(client.GetDetailVoteAsync(eventId).ToObservable(), (info, detail) => new { info.Result.TicketCount, detail.Result.Items })
                .ObserveOnMainThread()
                .Subscribe(vote =>
                {
                    ticketCountText.text = vote.TicketCount.ToString();
                    // Candidates appear in ascending Order; a missing vote total shows as 0.
                    candidateList.Setting(vote.Items.OrderBy(item => item.Order).ToArray(), (item, cell) =>
                    {
                        cell.GetComponent<Text>().text = (item.TotalVotes ?? 0).ToString();
                        var button = cell.GetComponent<Button>();
                        // With no tickets left, every candidate button is disabled.
                        button.interactable = vote.TicketCount > 0;
                        // Removing earlier listeners keeps a single vote handler per button even
                        // if the same cell is set up again.
                        button.onClick.RemoveAllListeners();
                        button.onClick.AddListener(() => Vote(item.MEventVoteCandidateId));
                    });
                })
                .AddTo(this);
        }

        private void Vote(int candidateId)
        {
            OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().SetVoteAsync(eventId, candidateId, 1).ToObservable()
                .ObserveOnMainThread()
                .Where(response => response.Result)
                .Subscribe(_ => Refresh())
                .AddTo(this);
        }
    }
}
