/*
 * Builds the organization top page: one tab per party category id, plus six member slots that are
 * created on the first activation and reused after that. ActivatePage fills positions 1-6 from the
 * chosen category's parties and leaves unmatched positions without a party. It tints a tab white
 * when its category matches and gray otherwise. Tab clicks go to OrganizationScene.ChangeTopPage.
 * Member clicks open the monster list for an empty slot and the monster detail for an occupied
 * one.
 */
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 編成トップページ 編成のタブと、選んだ編成の6つの枠を表示する
    /// </summary>
    public class OrganizationTopPage : OrganizationPageBase
    {
        [SerializeField] private OrganizationTopPageTab tabPrefab;
        [SerializeField] private Transform tabParent;
        [SerializeField] private OrganizationListPageHeaderElement memberPrefab;
        [SerializeField] private Transform memberParent;

        private const int PartyMemberCount = 6;
        /// <summary>
        /// Empty until SetupTabs runs, so the tab loop in ActivatePage does nothing before then.
        /// </summary>
        private OrganizationTopPageTab[] tabs = new OrganizationTopPageTab[0];
        private OrganizationListPageHeaderElement[] members;

        public void SetupTabs(int[] uPartyCategoryIds)
        {
            tabs = uPartyCategoryIds.Select((id, i) =>
            {
                var tab = Instantiate(tabPrefab, tabParent);
                tab.name = $"Tab{i + 1}";
                tab.gameObject.SetActive(true);
                tab.Text = $"編組{i + 1}";
                tab.SetPartyCategoryId(id);
                tab.OnClickAsObservable().Subscribe(OrganizationScene.ChangeTopPage).AddTo(this);
                return tab;
            }).ToArray();
        }

        public void ActivatePage(int uPartyCategoryId)
        {
            // Members are created once, on the first ActivatePage call, and reused on every later
            // call.
            members = members ?? Enumerable.Range(1, PartyMemberCount).Select(position =>
            {
                var member = Instantiate(memberPrefab, memberParent);
                member.name = $"Member{position}";
                member.gameObject.SetActive(true);
                member.OnClickAsObservable.Subscribe(OnClickMember).AddTo(this);
                return member;
            }).ToArray();

            var uPartyCategory = OrganizationScene.UserData.UpartyCategories[uPartyCategoryId];
            for (var i = 0; i < members.Length; i++)
            {
                // Positions are 1-based: index 0 gets the party whose Position is 1. When no party
                // matches, UParty stays null, and OnClickMember treats the slot as empty.
                members[i].Setup(new OrganizationUPartiesHeaderData
                {
                    Position = i + 1,
                    UParty = uPartyCategory.UParties.FirstOrDefault(up => up.Position == i + 1),
                });
                members[i].Unselect();
            }

            for (var i = 0; i < tabs.Length; i++)
            {
                // Tab i is matched against the i-th value of UpartyCategoryPosition_Id, so the
                // highlight is right only when that value order matches the id order given to
                // SetupTabs.
                tabs[i].Image.color = OrganizationScene.UserData.UpartyCategoryPosition_Id.Values.ElementAt(i) == uPartyCategoryId ? Color.white : Color.gray;
            }
        }

        //! 空いた枠はモンスター一覧へ、モンスターのいる枠は詳細へ
        private void OnClickMember(OrganizationUPartiesHeaderData data)
        {
            if (data.UParty == null)
            {
                OrganizationScene.ChangeMonsterListPage(OrganizationScene.CurrentUPartyCategoryId, data.Position);
            }
            else
            {
                OrganizationScene.ChangeMonsterDetailPage(OrganizationScene.CurrentUPartyCategoryId, data.Position);
            }
        }
    }
}
