/*
 * Holds the twelve-party screen's current category and its id, plus a monster list that is fetched
 * lazily.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Albevio.ApiClients;
using Otogi.ApiClients;

namespace Otogi
{
    /// <summary>
    /// 十二編成画面が扱う十二編成(UPartyCategory)とユーザーのモンスター
    /// </summary>
    public class OrganizationTwelveSceneUserData
    {
        /// <summary>
        /// 十二編成のId
        /// </summary>
        public int UpartyCategoryPosition_Id { get; set; }

        /// <summary>
        /// 十二編成 (枠1～12)
        /// </summary>
        public UPartyCategoryViewModel UpartyCategories { get; set; }

        public List<UMonsterDetailViewModel> UMonsters { get; private set; }

        public async Task<List<UMonsterDetailViewModel>> GetOrDownloadUMonsters()
        {
            // The first call fetches and caches the list. Later calls return the cached list
            // without a request, so nothing here ever refreshes it.
            if (UMonsters == null)
            {
                UMonsters = (await OtogiApiClientCreator.Instance.GetApiClient<UMonstersClient>().GetUMonstersAsync()).Result;
            }
            return UMonsters;
        }
    }
}
