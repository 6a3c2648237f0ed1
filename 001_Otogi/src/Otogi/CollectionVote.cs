using UnityEngine;
using Otogi.ApiClients;

namespace Otogi
{
    /// <summary>
    /// 収集イベントの投票の案内 投票を受け付けるのはイベントの開催中だけ
    /// </summary>
    public class CollectionVote : MonoBehaviour
    {
        public void Setup(EventInfoViewModel eventInfo)
        {
            var now = GlobalDataManager.Instance.GetServerTime();
            gameObject.SetActive(eventInfo != null && eventInfo.StartDate <= now && now <= eventInfo.EndDate);
        }
    }
}
