/*
 * Runs a party-organization scene with a top page and a monster list page, keeping only one of
 * them active at a time. SceneAwake sets up the header and back button and preloads Spine
 * resources. SceneStart refreshes data, picks a category id from the API order, and builds and
 * opens the top page. It signals onSceneInitialized only at the end. The header's home button goes
 * to whichever page is current.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using static Constant;
using Ixteren.Unity.Utils;
using Otogi.ApiClients;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityConstants;

namespace Otogi
{
    public class OrganizationTwelveScene : SceneBase
    {
        [SerializeField] private Button backButton;
        [SerializeField] private OrganizationTwelveTopPage topPage;
        [SerializeField] private OrganizationTwelveMonsterListPage monsterListPage;
        [SerializeField] private Sprite[] headerSprites;
        public int CurrentUPartyCategoryId { get; set; }
        public OrganizationTwelveSceneUserData UserData { get; } = new OrganizationTwelveSceneUserData();
        public UPartyCategoryViewModel CurrentUPartyCategory => UserData.UpartyCategories;
        private OrganizationTwelvePageBase currentPage;
        /// <summary>
        /// Index into the list returned by GetAlternativeIdsAsync, so that list needs at least six
        /// entries.
        /// </summary>
        private const int twelvePartyId = 5;

        /// <summary>
        /// The caller cannot await this method, so onSceneInitialized is its only completion
        /// signal, and it fires only if every step above it succeeds.
        /// </summary>
        public override async void SceneStart(Subject<Unit> onSceneInitialized)
        {
            await MasterDataManager.Instance.RequestDataRefresh();
            await GlobalDataManager.Instance.UpdateUserPreference();

            var client = OtogiApiClientCreator.Instance.GetApiClient<UPartyCategoriesClient>();
            var order = (await client.GetAlternativeIdsAsync()).Result;
            // This id decides both the header buttons and the first page opened.
            UserData.UpartyCategoryPosition_Id = order[twelvePartyId];
            topPage.InitOrganizationTwelveTopPageMonsters();
            topPage.InitOrganizationTwelveTopPageTabs();
            topPage.InitOrganizationTwelveHeaderButtons(UserData.UpartyCategoryPosition_Id);
            ChangeTopPage(UserData.UpartyCategoryPosition_Id);
            onSceneInitialized.OnNext(Unit.Default);
            onSceneInitialized.OnCompleted();
        }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            Debug.Log("OrganizationTwelveScene Start");

            var header = OutGameHeader.Instance;
            header.SetLeftTopButtonView(string.Empty, headerSprites[0]);
            header.SetTitle(string.Empty, headerSprites[1]);
            header.OnLeftTopButtonClick()
                .Subscribe(_ => currentPage.OnHomeButtonClick()).AddTo(this);
            backButton.OnClickAsObservableWithEffect()
                .Subscribe(_ => SceneChanger.Instance.Prev(SceneChanger.Instance.GetHistoryContext(),
                    new FadeTransition(FadeTransition.Control.Auto))).AddTo(this);

            LoadSpine();
            Debug.Log("OrganizationTwelveScene Start finish");
        }

        private void OnDestroy()
        {
            // Refreshes global party and spirit data when the scene is destroyed, with no handler
            // for the results; Take(1) ends each subscription after its first value.
            GlobalDataManager.Instance.UpdateUPartys().Take(1).Subscribe(_ => { });
            GlobalDataManager.Instance.UpdateUSpirits().Take(1).Subscribe(_ => { });
        }

        public void ChangeTopPage(int uPartyCategoryId)
        {
            CurrentUPartyCategoryId = uPartyCategoryId;
            SetActiveCurrentPage(topPage);
            topPage.ActivatePage(uPartyCategoryId);
        }

        /// <summary>
        /// The category id is stored before activation, so it is already current while the monster
        /// list page loads.
        /// </summary>
        public async Task ChangeMonsterListPage(int uPartyCategoryId, int uPartyPosition)
        {
            CurrentUPartyCategoryId = uPartyCategoryId;
            SetActiveCurrentPage(monsterListPage);
            await monsterListPage.ActivatePage(uPartyCategoryId, uPartyPosition);
        }

        private void SetActiveCurrentPage(OrganizationTwelvePageBase activePage)
        {
            // Hides every page except activePage; activePage itself is left as is, and callers
            // call its ActivatePage right after.
            foreach (var page in new OrganizationTwelvePageBase[] {topPage, monsterListPage}.Where(p => p != activePage))
            {
                page.gameObject.SetActive(false);
            }

            currentPage = activePage;
        }

        public void OnHomeButtonClickedDefault()
        {
            SceneChanger.Instance.Next(UnitySceneNames.HomeTop, null,
                new FadeTransition(FadeTransition.Control.Auto), true);
        }

        private void LoadSpine()
        {
            // Loads one Spine resource per distinct monster id across all parties; for example,
            // ids 3, 3 and 7 load "3" and "7".
            GlobalDataManager.Instance.UPartys.Value
                .SelectMany(up => up.UParties.Select(p => p.UMonster))
                .Select(um => um.MMonsterId)
                .Distinct()
                .ForEach(id => Global.ResourceMng.LoadSpine(id.ToString()));
        }
    }
}
