/*
 * Scene that loads the user's party categories for its PartyPositions and switches among four
 * pages: top, monster list, monster detail and equipment. Each Change method records the current
 * category Id, leaves only the target page active and then activates it, so pages can read
 * CurrentUPartyCategoryId and UserData. The header's top-left button goes to the current page, and
 * the back button returns to the previous scene.
 */
using System.Linq;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 編成画面シーン 編成を選ぶトップ、モンスター一覧、モンスター詳細、装備のページを切り替える
    /// </summary>
    public class OrganizationScene : SceneBase
    {
        /// <summary>
        /// 開いたときに選ぶ編成の位置 (クエストの編成制限から来るときに設定される)
        /// </summary>
        public static int SavePartyCategoriesCount;

        [SerializeField] private IconCreator iconCreator;
        //! 装備ページの部品 (装備ページとその一覧が同じ名前で指す)
        [SerializeField] private OrganizationDungeonEquipmentStatus organizationEquipmentStatus;
        [SerializeField] private OrganizationDungeonEquipmentCharacters organizationEquipmentCharacters;
        [SerializeField] private RespondToLayoutElement respond;
        [SerializeField] private OrganizationDungeonEquipmentListPanel listPanel;
        [SerializeField] private Button backButton;
        [SerializeField] protected OrganizationBackgroundCanvas backgroundCanvas;
        [SerializeField] private OrganizationTopPage topPage;
        [SerializeField] private OrganizationMonsterListPage monsterListPage;
        [SerializeField] private OrganizationMonsterDetailPage monsterDetailPage;
        [SerializeField] private OrganizationMonsterEquipmentPage monsterEquipmentPage;

        public int CurrentUPartyCategoryId { get; private set; }
        /// <summary>
        /// Cache that the pages read and update; it is filled in SceneStart.
        /// </summary>
        public OrganizationSceneUserData UserData { get; } = new OrganizationSceneUserData();
        private OrganizationPageBase currentPage;

        /// <summary>
        /// この画面で編成する編成の位置 (通常の編成は 0～4)
        /// </summary>
        protected virtual int[] PartyPositions => new[] { 0, 1, 2, 3, 4 };

        /// <summary>
        /// UserData must be filled before the tabs and the top page are set up, since both look up
        /// position-to-Id; the initialization subject is signalled only after the first page is
        /// shown.
        /// </summary>
        public override async void SceneStart(Subject<Unit> onSceneInitialized)
        {
            var uPartyCategories = await GlobalDataManager.Instance.UpdateUPartys();
            UserData.SetUPartyCategories(PartyPositions, uPartyCategories);
            topPage.SetupTabs(PartyPositions.Select(p => UserData.UpartyCategoryPosition_Id[p]).ToArray());
            // Opens at SavePartyCategoriesCount when it is one of this scene's positions, else at
            // the first: a value of 3 opens position 3 in the normal scene, while the dungeon
            // scene always opens 6.
            var position = PartyPositions.Contains(SavePartyCategoriesCount) ? SavePartyCategoriesCount : PartyPositions[0];
            ChangeTopPage(UserData.UpartyCategoryPosition_Id[position]);
            onSceneInitialized.OnNext(Unit.Default);
            onSceneInitialized.OnCompleted();
        }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            // Sends the header button to the active page, which may ask for confirmation before
            // leaving.
            OutGameHeader.Instance.OnLeftTopButtonClick()
                .Subscribe(_ => currentPage?.OnHomeButtonClick()).AddTo(this);
            backButton.OnClickAsObservableWithEffect()
                .Subscribe(_ => SceneChanger.Instance.Prev(SceneChanger.Instance.GetHistoryContext(),
                    new FadeTransition(FadeTransition.Control.Auto))).AddTo(this);
        }

        private void OnDestroy()
        {
            // Reset so that a later opening with no new value starts at the first position.
            SavePartyCategoriesCount = 0;
        }

        public void ChangeTopPage(int uPartyCategoryId)
        {
            // Set before the page is shown so its setup reads the new category.
            CurrentUPartyCategoryId = uPartyCategoryId;
            SetActiveCurrentPage(topPage);
            topPage.ActivatePage(uPartyCategoryId);
        }

        public async Task ChangeMonsterListPage(int uPartyCategoryId, int uPartyPosition)
        {
            CurrentUPartyCategoryId = uPartyCategoryId;
            SetActiveCurrentPage(monsterListPage);
            await monsterListPage.ActivatePage(uPartyCategoryId, uPartyPosition);
        }

        public void ChangeMonsterDetailPage(int uPartyCategoryId, int uPartyPosition)
        {
            CurrentUPartyCategoryId = uPartyCategoryId;
            SetActiveCurrentPage(monsterDetailPage);
            monsterDetailPage.ActivatePage(uPartyCategoryId, uPartyPosition);
        }

        public async Task ChangeMonsterEquipmentPage(int uPartyCategoryId, int uPartyPosition, OrganizationEquipmentTarget target)
        {
            CurrentUPartyCategoryId = uPartyCategoryId;
            SetActiveCurrentPage(monsterEquipmentPage);
            await monsterEquipmentPage.ActivatePage(uPartyCategoryId, uPartyPosition, target);
        }

        /// <summary>
        /// Hides every other page first, then shows the target and remembers it for the header
        /// button.
        /// </summary>
        private void SetActiveCurrentPage(OrganizationPageBase activePage)
        {
            foreach (var page in new OrganizationPageBase[] { topPage, monsterListPage, monsterDetailPage, monsterEquipmentPage }
                .Where(p => p != activePage))
            {
                page.gameObject.SetActive(false);
            }
            activePage.gameObject.SetActive(true);
            currentPage = activePage;
        }

        public void OnHomeButtonClickedDefault()
        {
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.HomeTop, null,
                new FadeTransition(FadeTransition.Control.Auto), true);
        }
    }
}
