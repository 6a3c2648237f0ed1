/*
 * Builds the friend list scene. SceneStart fetches the friends, clones one hidden template cell
 * per friend and signals initialization once every cell exists. SelectedIds is public state, and
 * ChangeRequestButtonInteractable enables the action button only while it is non-empty.
 * ViewFriendDetail fills a detail panel with a friend's party monsters and spirits, hiding icon
 * slots it has no data for.
 */
using System.Collections.Generic;
using System.Linq;
using Albevio.ApiClients;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 友だち一覧 友だち一人に一つFriendDataを並べ、選んだ友だちへの操作ボタンと、友だちの編成(詳細)を表示する
    /// </summary>
    public class FriendScene : SceneBase
    {
        //! 並べるセルの元 (シーンに置かれ、シーンを参照する)
        [SerializeField] private FriendData friendCellBase;
        [SerializeField] private Transform friendContent;
        //! 選んだ友だちへの操作(削除など)のボタン
        [SerializeField] private Button requestButton;
        [SerializeField] private GameObject detailPanel;
        [SerializeField] private Text detailNameText;
        [SerializeField] private ItemIcon[] partyIcons;
        [SerializeField] private ItemIcon[] spiritIcons;

        //! 選んでいる友だちのId
        public List<int> SelectedIds { get; } = new List<int>();

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // Starts disabled, because SelectedIds is empty at scene start.
            ChangeRequestButtonInteractable();
            detailPanel.SetActive(false);
            // The template stays inactive, and only the clones are switched on below.
            friendCellBase.gameObject.SetActive(false);
            OtogiApiClientCreator.Instance.GetApiClient<UFriendsClient>().GetUFriendAsync().ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    foreach (var friend in response.Result)
                    {
                        // Passing false keeps the clone's local layout values under the content
                        // transform.
                        var cell = Instantiate(friendCellBase, friendContent, false);
                        cell.name = $"Friend{friend.Id}";
                        cell.gameObject.SetActive(true);
                        // A friend without a trophy gets null instead of a master lookup.
                        cell.SettingFriendList(friend, friend.MTrophyId == null ? null : MasterDataManager.Instance.MTrophies[friend.MTrophyId.Value]);
                    }
                    // Signalled only after every cell has been built, and completed so the scene
                    // sees exactly one value.
                    onSceneInitialized.OnNext(Unit.Default);
                    onSceneInitialized.OnCompleted();
                })
                .AddTo(this);
        }

        public void ChangeRequestButtonInteractable()
        {
            requestButton.interactable = SelectedIds.Count > 0;
        }

        /// <summary>
        /// 友だちの編成を表示する hideParty・hideSpirits なら編成・精霊枠を隠す
        /// </summary>
        public void ViewFriendDetail(UFriendViewModel friend, UPartyCategoryViewModel uParty, List<USpiritSlotViewModel> uSpiritSlots, bool hideParty, bool hideSpirits)
        {
            detailPanel.SetActive(true);
            detailNameText.text = friend.Name;
            // Party members are shown in Position order. Hiding the party or passing no party
            // leaves the list empty, so every icon is switched off.
            var monsters = hideParty || uParty == null ? new List<UPartyViewModel>() : uParty.UParties.OrderBy(p => p.Position).ToList();
            for (var i = 0; i < partyIcons.Length; i++)
            {
                // Icons beyond the party size, or members without a monster, are switched off.
                var monster = i < monsters.Count ? monsters[i].UMonster : null;
                partyIcons[i].gameObject.SetActive(monster != null);
                if (monster != null) partyIcons[i].SetItem(ItemType.Monster, monster.MMonsterId);
            }
            // Empty slots are dropped, so icon i shows the i-th filled slot, not slot i itself.
            var spirits = hideSpirits || uSpiritSlots == null ? new List<USpiritSlotViewModel>() : uSpiritSlots.Where(s => s.USpirit != null).ToList();
            for (var i = 0; i < spiritIcons.Length; i++)
            {
                spiritIcons[i].gameObject.SetActive(i < spirits.Count);
                if (i < spirits.Count) spiritIcons[i].SetItem(ItemType.Spirit, spirits[i].USpirit.MSpiritId);
            }
        }
    }
}
