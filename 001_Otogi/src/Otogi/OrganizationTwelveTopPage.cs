/*
 * Runs the twelve-party top page: twelve member slots split into tabs of six, a config button and
 * page activation. The Init methods create the slots and tabs and show tab 0. ActivatePage uses
 * the cached category when its id matches; otherwise it fetches the category and caches the
 * response. It then fills positions 1-12 and applies the current tab again. A config result
 * overwrites both the global party entry and the scene cache, then the page is activated again.
 * ShowTab and ActivatePage share currentTab, so reloading keeps the same tab.
 */
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 十二編成トップページ 十二の枠を六つずつ二つのタブで表示し、枠を押すとモンスター一覧へ、
    /// 設定ボタンで保存・呼び出し・自動編成の設定を開く
    /// </summary>
    public class OrganizationTwelveTopPage : OrganizationTwelvePageBase
    {
        [SerializeField] private OrganizationTopPageTab tabPrefab;
        [SerializeField] private Transform tabParent;
        [SerializeField] private OrganizationListPageHeaderElement memberPrefab;
        [SerializeField] private Transform memberParent;
        [SerializeField] private Button configButton;
        [SerializeField] private OrganizationTwelveSceneConfig config;

        private const int PartyMemberCount = 12;
        private const int TabMemberCount = 6;
        private OrganizationListPageHeaderElement[] members = new OrganizationListPageHeaderElement[0];
        private OrganizationTopPageTab[] tabs = new OrganizationTopPageTab[0];
        /// <summary>
        /// Index of the tab being shown; 0 until a tab is chosen.
        /// </summary>
        private int currentTab;

        public void InitOrganizationTwelveTopPageMonsters()
        {
            members = Enumerable.Range(1, PartyMemberCount).Select(position =>
            {
                var member = Instantiate(memberPrefab, memberParent);
                member.name = $"Member{position}";
                member.OnClickAsObservable
                    .Subscribe(data => OrganizationTwelveScene.ChangeMonsterListPage(OrganizationTwelveScene.CurrentUPartyCategoryId, data.Position))
                    .AddTo(this);
                return member;
            }).ToArray();
            // Hides the template after cloning. ShowTab later decides which clones are visible.
            memberPrefab.gameObject.SetActive(false);
        }

        public void InitOrganizationTwelveTopPageTabs()
        {
            // 12 / 6 gives two tabs. Tab i covers slots i*6+1 to (i+1)*6, so tab 1 is labelled
            // 7～12.
            tabs = Enumerable.Range(0, PartyMemberCount / TabMemberCount).Select(i =>
            {
                var tab = Instantiate(tabPrefab, tabParent);
                tab.name = $"Tab{i + 1}";
                tab.gameObject.SetActive(true);
                tab.Text = $"{i * TabMemberCount + 1}～{(i + 1) * TabMemberCount}";
                // The tab's id is its index, so a click hands ShowTab the tab number.
                tab.SetPartyCategoryId(i);
                tab.OnClickAsObservable().Subscribe(ShowTab).AddTo(this);
                return tab;
            }).ToArray();
            tabPrefab.gameObject.SetActive(false);
            // ShowTab(0) hides slots 7-12 only if InitOrganizationTwelveTopPageMonsters ran first;
            // otherwise it only tints the tabs.
            ShowTab(0);
        }

        public void InitOrganizationTwelveHeaderButtons(int uPartyCategoryId)
        {
            configButton.OnClickAsObservableWithEffect()
                .SelectMany(_ => config.ShowOrganizationTwelveConfig(OrganizationTwelveScene.UserData.UpartyCategories))
                .Subscribe(uPartyCategory =>
                {
                    // Index 5 of the global party list receives the new category, keeping it in
                    // step with the scene cache set on the next line.
                    GlobalDataManager.Instance.UPartys.Value[5] = uPartyCategory;
                    OrganizationTwelveScene.UserData.UpartyCategories = uPartyCategory;
                    // Uses the id captured when the header buttons were initialised, not the id of
                    // the latest config result.
                    ActivatePage(uPartyCategoryId);
                })
                .AddTo(this);
        }

        public void ActivatePage(int uPartyCategoryId)
        {
            gameObject.SetActive(true);
            var userData = OrganizationTwelveScene.UserData;
            // A matching cached id skips the request. Otherwise the fetched category is written to
            // UserData.UpartyCategories inside Select, so caching happens only once the observable
            // is subscribed.
            var uPartyCategory = userData.UpartyCategories?.Id == uPartyCategoryId
                ? Observable.Return(userData.UpartyCategories)
                : OtogiApiClientCreator.Instance.GetApiClient<UPartyCategoriesClient>().GetUPartyCategoryAsync(uPartyCategoryId).ToObservable()
                    .ObserveOnMainThread().Select(response => userData.UpartyCategories = response.Result);
            uPartyCategory.Subscribe(category =>
            {
                for (var i = 0; i < members.Length; i++)
                {
                    members[i].Setup(new OrganizationUPartiesHeaderData
                    {
                        Position = i + 1,
                        UParty = category.UParties.FirstOrDefault(up => up.Position == i + 1),
                    });
                    members[i].Unselect();
                }
                // Applying currentTab again after filling keeps only the six slots of the shown
                // tab active.
                ShowTab(currentTab);
            }).AddTo(this);
        }

        //! タブの六枠だけを表示する
        private void ShowTab(int tab)
        {
            currentTab = tab;
            for (var i = 0; i < members.Length; i++)
            {
                // Integer division maps slots 0-5 to tab 0 and slots 6-11 to tab 1.
                members[i].gameObject.SetActive(i / TabMemberCount == tab);
            }
            for (var i = 0; i < tabs.Length; i++)
            {
                tabs[i].Image.color = i == tab ? Color.white : Color.gray;
            }
        }
    }
}
