/*
 * Lists the user's monsters so one can be put into, or taken out of, a party slot of one party
 * category. ActivatePage stores the category id, selects the slot, downloads and sorts the
 * monsters and fills the scroll list with a leading Id 0 entry followed by the monsters.
 * UpdateUParty and RemoveUParty read the stored category id and slot position, so ActivatePage
 * must run before them. They call the server and, on the main thread, update the in-party flags,
 * store the returned category in global and scene data, and go back to the top page. The sort
 * button opens the sort manager and rebuilds the list when a sort is decided.
 */
namespace Otogi
{
    using Otogi.ApiClients;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// モンスター一覧ページ
    /// </summary>
    public class OrganizationMonsterListPage : OrganizationPageBase
    {
        /// <summary>
        /// スクロールバー
        /// </summary>
        [SerializeField]
        private ScrollRect scrollRect;

        /// <summary>
        /// Builds the list elements from a model array and a per-element setup callback; it is
        /// cleared before every rebuild and before leaving the page.
        /// </summary>
        [SerializeField]
        private RespondToLayoutElement respondToLayoutElement;

        /// <summary>
        /// ソート管理者
        /// </summary>
        [SerializeField]
        private MonsterSortManager sortManager;

        /// <summary>
        /// Uパーティー
        /// </summary>
        [SerializeField]
        private OrganizationUPartiesHeader organizationUPartiesHeaderPrefab;

        /// <summary>
        /// Created from the prefab on the first ActivatePage and reused on later activations.
        /// </summary>
        private OrganizationMonsterListPageHeader organizationMonsterListPageHeader;

        /// <summary>
        /// 戻るボタン
        /// </summary>
        [SerializeField]
        private Button backButton;

        /// <summary>
        /// ビューボタン
        /// </summary>
        [SerializeField]
        private Button changeViewButton;

        /// <summary>
        /// ソートボタン
        /// </summary>
        [SerializeField]
        private Button sortButton;

        /// <summary>
        /// Holds the slot chosen by SelectUParty; its UParty is null when no party sits at that
        /// position.
        /// </summary>
        private ReactiveProperty<OrganizationUPartiesHeaderData> selectedUParty = new ReactiveProperty<OrganizationUPartiesHeaderData>();

        /// <summary>
        /// Flipped by the change-view button; other code reacts through ViewStatus.
        /// </summary>
        private BoolReactiveProperty viewStatus = new BoolReactiveProperty();

        /// <summary>
        /// Toggled on every sort-button press, before the sort manager is opened.
        /// </summary>
        private BoolReactiveProperty initViewStatus = new BoolReactiveProperty();

        /// <summary>
        /// Key into UpartyCategories and the category sent with the add and remove requests.
        /// </summary>
        private int uPartyCategoryId;

        /// <summary>
        /// Slot within the category that the add and remove requests target.
        /// </summary>
        private int uPartyPosition;

        public IReadOnlyReactiveProperty<OrganizationUPartiesHeaderData> SelectedUParty
        {
            get
            {
                // Each access wraps the same source, so subscribers get the current value and
                // every later change.
                return this.selectedUParty.ToReadOnlyReactiveProperty();
            }
        }

        public IReadOnlyReactiveProperty<bool> ViewStatus
        {
            get
            {
                return this.viewStatus.ToReadOnlyReactiveProperty();
            }
        }

        public IReadOnlyReactiveProperty<bool> InitViewStatus
        {
            get
            {
                return this.initViewStatus.ToReadOnlyReactiveProperty();
            }
        }

        protected override void Awake()
        {
            base.Awake();

            // AddTo(this) disposes each button subscription when this component is destroyed.
            this.backButton.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                this.respondToLayoutElement.Clear();
                this.OrganizationScene.ChangeTopPage(this.uPartyCategoryId);
            }).AddTo(this);

            this.changeViewButton.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                this.viewStatus.Value = !this.viewStatus.Value;
            }).AddTo(this);

            this.sortButton.OnClickAsObservableWithEffect().Subscribe(async _ =>
            {
                // The flag flips before the sort manager is awaited, so observers react as soon as
                // the button is pressed.
                this.initViewStatus.Value = !this.initViewStatus.Value;
                await this.SortedMonsterData();
            }).AddTo(this);
        }

        public async Task ActivatePage(int uPartyCategoryId, int uPartyPosition)
        {
            this.respondToLayoutElement.Clear();
            this.gameObject.SetActive(true);
            // In Unity, a value of 1 scrolls the list to its top, so each activation starts at the
            // first entry.
            this.scrollRect.verticalNormalizedPosition = 1f;
            // Must be set before SelectUParty, which looks up the category through this field.
            this.uPartyCategoryId = uPartyCategoryId;
            this.SelectUParty(uPartyPosition);
            List<UMonsterDetailViewModel> uMonsterDetailViewModels = await this.OrganizationScene.UserData.GetOrDownloadUMonsters();
            var uPartyCategory = this.OrganizationScene.UserData.UpartyCategories[uPartyCategoryId];
            // The ?? keeps the existing header, so only one header is instantiated under this
            // page.
            this.organizationMonsterListPageHeader = this.organizationMonsterListPageHeader ?? Instantiate(this.organizationUPartiesHeaderPrefab, this.transform).gameObject.AddComponent<OrganizationMonsterListPageHeader>();
            this.organizationMonsterListPageHeader.Setup(uPartyCategory.UParties);
            // Puts an extra entry with Id 0 at the front, so 5 monsters give 6 list entries.
            var addList = new List<UMonsterDetailViewModel>() { new UMonsterDetailViewModel() { Id = 0 } };
            uMonsterDetailViewModels = this.sortManager.GetSortList(uMonsterDetailViewModels);

            // The category captured here is the one each element receives during setup.
            this.respondToLayoutElement.Setting(addList.Concat(uMonsterDetailViewModels.ToList()).ToArray(), (data, obj) =>
            {
                obj.GetComponent<OrganizationMonsterListElement>().Setup(
                    uPartyCategory,
                    data);
            });
        }

        public void SelectUParty(int uPartyPosition)
        {
            var uPartyCategoryViewModel = this.OrganizationScene.UserData.UpartyCategories[this.uPartyCategoryId];
            this.uPartyPosition = uPartyPosition;
            // Position is always set. Null parties are skipped, and FirstOrDefault yields null for
            // an empty slot.
            this.selectedUParty.Value =
                new OrganizationUPartiesHeaderData()
                {
                    Position = uPartyPosition,
                    UParty = uPartyCategoryViewModel.UParties
                        .Where(up => up != null)
                        .Where(up => up.Position == uPartyPosition)
                        .FirstOrDefault(),
                };
        }

        public void UpdateUParty(int uMonsterId)
        {
            // The response is observed on the main thread, because the handler changes scene data
            // and UI.
            OtogiApiClientCreator.Instance
                .GetApiClient<UPartiesClient>()
                .PostAddAsync(
                    this.uPartyCategoryId,
                    this.uPartyPosition,
                    uMonsterId)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(uPartyCategoryViewModel =>
                {
                    // Looks up the slot's current occupant in the cached data before the cache is
                    // replaced, so the replaced monster can be flagged as out of the party.
                    var uparty = this.OrganizationScene.UserData.UpartyCategories[this.uPartyCategoryId].UParties
                        .Where(up => up.Position == uPartyPosition)
                        .FirstOrDefault();

                    if (uparty != null)
                    {
                        foreach (var uMonster in this.OrganizationScene.UserData.UMonsters
                            .Where(um => um.Id == uparty.UMonster.Id))
                        {
                            uMonster.InsideParty = false;
                        }
                    }

                    // Every cached monster with the chosen Id is flagged as being in a party.
                    foreach (var uMonster in this.OrganizationScene.UserData.UMonsters
                        .Where(um => um.Id == uMonsterId))
                    {
                        uMonster.InsideParty = true;
                    }

                    // 該当の編成を更新する
                    int uPartyCategoryPosition = this.OrganizationScene.UserData.UpartyCategoryPosition_Id.Single(x => x.Value == this.uPartyCategoryId).Key;
                    GlobalDataManager.Instance.UPartys.Value[uPartyCategoryPosition] = uPartyCategoryViewModel.Result;
                    this.respondToLayoutElement.Clear();
                    // The cache is keyed by the Id the server returned, and the top page opens for
                    // that same category.
                    this.OrganizationScene.UserData.UpartyCategories[uPartyCategoryViewModel.Result.Id] = uPartyCategoryViewModel.Result;
                    this.OrganizationScene.ChangeTopPage(uPartyCategoryViewModel.Result.Id);
                });
        }

        public void RemoveUParty()
        {
            OtogiApiClientCreator.Instance
                .GetApiClient<UPartiesClient>()
                .DeleteRemoveAsync(
                    this.uPartyCategoryId,
                    this.uPartyPosition)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(uPartyCategoryViewModel =>
                {
                    // Same lookup as in UpdateUParty, here only to clear the removed monster's
                    // in-party flag.
                    var uparty = this.OrganizationScene.UserData.UpartyCategories[this.uPartyCategoryId].UParties
                        .Where(up => up.Position == this.uPartyPosition)
                        .FirstOrDefault();

                    if (uparty != null)
                    {
                        foreach (var uMonster in this.OrganizationScene.UserData.UMonsters
                            .Where(um => um.Id == uparty.UMonster.Id))
                        {
                            uMonster.InsideParty = false;
                        }
                    }

                    // 該当の編成を更新する
                    int uPartyCategoryPosition = this.OrganizationScene.UserData.UpartyCategoryPosition_Id.Single(x => x.Value == this.uPartyCategoryId).Key;
                    // The server's category replaces the global entry, so the emptied slot shows
                    // without another download.
                    GlobalDataManager.Instance.UPartys.Value[uPartyCategoryPosition] = uPartyCategoryViewModel.Result;
                    this.respondToLayoutElement.Clear();
                    this.OrganizationScene.UserData.UpartyCategories[uPartyCategoryViewModel.Result.Id] = uPartyCategoryViewModel.Result;
                    this.OrganizationScene.ChangeTopPage(uPartyCategoryViewModel.Result.Id);
                });
        }

        public async Task SortedMonsterData()
        {
            // Without a sort manager the button does nothing beyond toggling initViewStatus.
            if (this.sortManager == null)
            {
                return;
            }

            var monsterDatas = await this.OrganizationScene.UserData.GetOrDownloadUMonsters();
            this.sortManager.gameObject.SetActive(true);

            // DecisionAsObservable takes the monster list and emits the sorted result that
            // rebuilds the page.
            this.sortManager.DecisionAsObservable(monsterDatas).Subscribe(models =>
            {
                // The Id 0 entry is added again, so a sorted list keeps the same shape as in
                // ActivatePage.
                var addList = new List<UMonsterDetailViewModel>() { new UMonsterDetailViewModel() { Id = 0 } };
                this.respondToLayoutElement.Clear();
                this.respondToLayoutElement.Setting(addList.Concat(models.ToList()).ToArray(), (data, obj) =>
                {
                    // Unlike ActivatePage, the category is read when each element is set up, so a
                    // replaced cache entry is picked up.
                    obj.GetComponent<OrganizationMonsterListElement>().Setup(
                        this.OrganizationScene.UserData.UpartyCategories[this.uPartyCategoryId],
                        data);
                });
                // With no sorted models the list still holds only the leading entry, and a dialog
                // informs the user.
                if (models.Count == 0)
                {
                    Dialog.ShowOk("沒有可顯示項目。");
                }
            });
        }
    }
}
