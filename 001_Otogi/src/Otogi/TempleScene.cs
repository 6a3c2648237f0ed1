/*
 * Holds the selected quest type and location id, and loads that location's details into Location
 * on the main thread.
 */
using Otogi.ApiClients;
using UniRx;

namespace Otogi
{
    /// <summary>
    /// 宝物庫(神殿)のシーン 選んだ戦いの種類とロケーションを表示し直す
    /// </summary>
    public class TempleScene : SceneBase
    {
        //! いま表示している戦いの種類 クエスト一覧はこの種類で開く
        public QuestType questType = QuestType.TowerMission;

        public int LocationId { get; private set; }
        public LocationViewModel Location { get; private set; }

        /// <summary>
        /// questType and LocationId change at once. Location keeps its previous value until the
        /// response arrives.
        /// </summary>
        public void ViewUpdate(QuestType questType, int locationId)
        {
            this.questType = questType;
            LocationId = locationId;
            OtogiApiClientCreator.Instance.GetApiClient<WorldsClient>()
                .GetLocationsAsync(locationId)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response => Location = response.Result)
                .AddTo(this);
        }
    }
}
