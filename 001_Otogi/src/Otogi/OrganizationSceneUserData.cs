/*
 * Holds the party categories used by the organization scene, looked up both by position and by Id,
 * plus the user's monsters, which are downloaded on first request. It keeps the categories and the
 * monster list in step when a monster comes back from the server.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Albevio.ApiClients;
using Otogi.ApiClients;

namespace Otogi
{
    /// <summary>
    /// 編成画面が扱うユーザーの編成とモンスター
    /// </summary>
    public class OrganizationSceneUserData
    {
        /// <summary>
        /// 編成の位置 → 編成(UPartyCategory)のId
        /// </summary>
        public Dictionary<int, int> UpartyCategoryPosition_Id { get; } = new Dictionary<int, int>();

        /// <summary>
        /// 編成のId → 編成
        /// </summary>
        public Dictionary<int, UPartyCategoryViewModel> UpartyCategories { get; } = new Dictionary<int, UPartyCategoryViewModel>();

        public List<UMonsterDetailViewModel> UMonsters { get; private set; }

        public void SetUPartyCategories(IEnumerable<int> positions, UPartyCategoryViewModel[] uPartyCategories)
        {
            // Clearing first means a reload keeps only the categories for the given positions.
            UpartyCategoryPosition_Id.Clear();
            UpartyCategories.Clear();
            // Indexes the array by position, so the array must hold a category at each requested
            // index; position 6 takes element 6.
            foreach (var uPartyCategory in positions.Select(p => uPartyCategories[p]))
            {
                UpartyCategoryPosition_Id[uPartyCategory.Position] = uPartyCategory.Id;
                UpartyCategories[uPartyCategory.Id] = uPartyCategory;
            }
        }

        public async Task<List<UMonsterDetailViewModel>> GetOrDownloadUMonsters()
        {
            // Downloaded on the first call only; later calls return the cached list.
            if (UMonsters == null)
            {
                UMonsters = (await OtogiApiClientCreator.Instance.GetApiClient<UMonstersClient>().GetUMonstersAsync()).Result;
            }
            return UMonsters;
        }

        /// <summary>
        /// 装備を変えたモンスターを編成と一覧の中で置き換える
        /// </summary>
        public void ReplaceUMonster(UMonsterDetailViewModel uMonster)
        {
            foreach (var uParty in UpartyCategories.Values.SelectMany(c => c.UParties).Where(up => up.UMonster?.Id == uMonster.Id))
            {
                uParty.UMonster = uMonster;
            }
            // With no list downloaded yet, only the party entries are updated.
            var index = UMonsters?.FindIndex(um => um.Id == uMonster.Id) ?? -1;
            if (index >= 0)
            {
                // Keeps the cached InsideParty flag on the new object.
                uMonster.InsideParty = UMonsters[index].InsideParty;
                UMonsters[index] = uMonster;
            }
        }
    }
}
