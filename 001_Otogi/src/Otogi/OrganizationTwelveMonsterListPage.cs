/*
 * Shows the user's monsters as a scrollable list for filling or clearing one position of a party
 * category. ActivatePage stores the category id and position, publishes the selected party through
 * SelectUParty, then loads, sorts and displays the monsters behind a leading entry with Id 0.
 * UpdateUParty and RemoveUParty send the change to the server using those stored ids. On success
 * they move the InsideParty marks on the cached monsters, replace the cached categories with the
 * server result and return to the top page. The sort button rebuilds the list from whatever the
 * sort manager emits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DG.Tweening;
using Otogi.ApiClients;
using UnityEngine;
using UniRx;
using Otogi.Models;
using UnityEngine.UI;

namespace Otogi
{
    public class OrganizationTwelveMonsterListPage : OrganizationTwelvePageBase
    {
        /// <summary>
        /// Holds the chosen position together with the party found there, or a null UParty when no
        /// party sits at that position.
        /// </summary>
        private ReactiveProperty<OrganizationUPartiesHeaderData> selectedUParty = new ReactiveProperty<OrganizationUPartiesHeaderData>();

        public IReadOnlyReactiveProperty<OrganizationUPartiesHeaderData> SelectedUParty
        {
            get
            {
                // Each read wraps the same source in a new read-only property, so callers cannot
                // set the value.
                return selectedUParty.ToReadOnlyReactiveProperty();
            }
        }

        /// <summary>
        /// Only the view-mode button flips this flag; the page itself does not read it.
        /// </summary>
        private BoolReactiveProperty viewStatus = new BoolReactiveProperty();

        /// <summary>
        /// 表示モードを状態管理するReactive Property
        /// </summary>
        public IReadOnlyReactiveProperty<bool> ViewStatus
        {
            get
            {
                return viewStatus.ToReadOnlyReactiveProperty();
            }
        }

        /// <summary>
        /// Flipped on every press of the sort button, before the sort dialog opens.
        /// </summary>
        private BoolReactiveProperty initViewStatus = new BoolReactiveProperty();

        /// <summary>
        /// 初期表示モードを状態管理するReactive Property
        /// </summary>
        public IReadOnlyReactiveProperty<bool> InitViewStatus
        {
            get
            {
                return initViewStatus.ToReadOnlyReactiveProperty();
            }
        }

        [SerializeField]
        private ScrollRect scrollRect; 

        [SerializeField]
        private RespondToLayoutElement respondToLayoutElement;

        [SerializeField]
        private MonsterSortManager sortManager;

        [SerializeField] 
        private Button backButton;
        
        [SerializeField] 
        private Button changeViewButton;
        
        [SerializeField] 
        private Button sortButton;

        /// <summary>
        /// Set by ActivatePage and used by the back button and as the target of both server calls.
        /// </summary>
        private int uPartyCategoryId;

        /// <summary>
        /// Set through SelectUParty; UpdateUParty and RemoveUParty act on this position.
        /// </summary>
        private int uPartyPosition;

        protected override void Awake()
        {
            base.Awake();

            // backボタン
            backButton.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                // The list is emptied before the page changes, so its elements are not kept for
                // the next visit.
                respondToLayoutElement.Clear();
                OrganizationTwelveScene.ChangeTopPage(uPartyCategoryId);
            }).AddTo(this);
            
            //表示モード切替ボタン
            changeViewButton.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                viewStatus.Value = !viewStatus.Value;
            }).AddTo(this);
            
            //並び替えボタン
            sortButton.OnClickAsObservableWithEffect().Subscribe(async _ =>
            {
                // The flag flips before the await, so observers react at once even if the monster
                // download takes time.
                initViewStatus.Value = !initViewStatus.Value;
                await SortedMonsterData();
            }).AddTo(this);
        }

        public async Task ActivatePage(int uPartyCategoryId, int uPartyPosition)
        {
            // Old list elements are removed and the scroll is reset to the top, where a normalized
            // vertical position of 1 is the top in Unity.
            respondToLayoutElement.Clear();
            
            this.gameObject.SetActive(true);
            scrollRect.verticalNormalizedPosition = 1f;

            // Stored before the await, so the back button already returns to this category while
            // the monsters are downloading.
            this.uPartyCategoryId = uPartyCategoryId;

            SelectUParty(uPartyPosition);

            var uMonsters = await OrganizationTwelveScene.UserData.GetOrDownloadUMonsters();
            var uPartyCategory = OrganizationTwelveScene.UserData.UpartyCategories;

            // The entry with Id 0 always comes first, so 30 monsters produce 31 list elements.
            List<UMonsterDetailViewModel> monsters = new List<UMonsterDetailViewModel>()
            {
                new UMonsterDetailViewModel()
                {
                    Id = 0
                }
            };

            // Applies the sort manager's current settings before the first display.
            uMonsters = sortManager.GetSortList(uMonsters);

            respondToLayoutElement.Setting(monsters.Concat(uMonsters.ToList()).ToArray(), 
                (data, obj) =>
                {
                    var monsterListElement = obj.GetComponent<OrganizationTwelveMonsterListElement>();

                    monsterListElement.Setup(uPartyCategory, data);
                });
        }

        public void SelectUParty(int uPartyPosition)
        {
            var uPartyCategories = OrganizationTwelveScene.UserData.UpartyCategories;

            this.uPartyPosition = uPartyPosition;

            // Null entries are filtered out before the Position test, so gaps in UParties cannot
            // throw; FirstOrDefault leaves UParty null when nothing matches.
            selectedUParty.Value = new OrganizationUPartiesHeaderData()
            {
                Position =  uPartyPosition,
                UParty = uPartyCategories.UParties.Where(up => up != null).Where(up => up.Position == uPartyPosition).FirstOrDefault()
            };
        }

        public void UpdateUParty(int uMonsterId)
        {
            // The callback runs on the main thread because it changes Unity objects and the shared
            // scene data.
            OtogiApiClientCreator.Instance.GetApiClient<UPartiesClient>().PostAddAsync(uPartyCategoryId, uPartyPosition, uMonsterId)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(uPartyCategoryViewModel =>
                {
                    // Looked up in the old cached categories, which are replaced further down, so
                    // the monster that was in the slot can still be found.
                    var uparty = OrganizationTwelveScene.UserData.UpartyCategories.UParties.Where(
                        up => up.Position == uPartyPosition).FirstOrDefault();
                    
                    //現在のUPartyに付いている目印を外す
                    if (uparty != null)
                    {
                        foreach (var u in OrganizationTwelveScene.UserData.UMonsters.Where(um => um.Id == uparty.UMonster.Id))
                        {
                            u.InsideParty = false;
                        }
                    }

                    // Clearing runs before marking, so re-adding the monster already in the slot
                    // leaves it marked true.
                    foreach (var u in OrganizationTwelveScene.UserData.UMonsters.Where(um => um.Id == uMonsterId))
                    {
                        u.InsideParty = true;
                    }
                    
                    GlobalDataManager.Instance.UPartys.Value[5] = uPartyCategoryViewModel.Result;
                    respondToLayoutElement.Clear();
                    // The cache is replaced before the page change, so the top page reads the
                    // server's new categories.
                    OrganizationTwelveScene.UserData.UpartyCategories = uPartyCategoryViewModel.Result;
                    OrganizationTwelveScene.ChangeTopPage(uPartyCategoryViewModel.Result.Id);
                });
        }

        public void RemoveUParty()
        {
            OtogiApiClientCreator.Instance.GetApiClient<UPartiesClient>().DeleteRemoveAsync(uPartyCategoryId, uPartyPosition)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(uPartyCategoryViewModel =>
                {
                    // Same flow as UpdateUParty, but no monster is marked afterwards.
                    var uparty = OrganizationTwelveScene.UserData.UpartyCategories.UParties.Where(
                        up => up.Position == uPartyPosition).FirstOrDefault();
                    
                    
                    if (uparty != null)
                    {
                        foreach (var u in OrganizationTwelveScene.UserData.UMonsters.Where(um => um.Id == uparty.UMonster.Id))
                        {
                            u.InsideParty = false;
                        }
                    }
                    
                    GlobalDataManager.Instance.UPartys.Value[5] = uPartyCategoryViewModel.Result;
                    respondToLayoutElement.Clear();
                    OrganizationTwelveScene.UserData.UpartyCategories = uPartyCategoryViewModel.Result;
                    OrganizationTwelveScene.ChangeTopPage(uPartyCategoryViewModel.Result.Id);
                    
                });
        }

        //ソートした素材モンスターの再表示
        public async Task SortedMonsterData()
        {
            // Without a sort manager the method does nothing.
            if (sortManager == null) return;
            
            var uMonsters = await OrganizationTwelveScene.UserData.GetOrDownloadUMonsters();
            sortManager.gameObject.SetActive(true);
            // Every list the sort manager emits rebuilds the whole display, again behind an entry
            // with Id 0.
            sortManager.DecisionAsObservable(uMonsters).Subscribe(models =>
            {
                List<UMonsterDetailViewModel> monsters = new List<UMonsterDetailViewModel>()
                {
                    new UMonsterDetailViewModel()
                    {
                        Id = 0
                    }
                };

                respondToLayoutElement.Clear();
                
                respondToLayoutElement.Setting(monsters.Concat(models.ToList()).ToArray(), 
                    (data, obj) =>
                    {
                        var monsterListElement = obj.GetComponent<OrganizationTwelveMonsterListElement>();

                        // The categories are read from the scene cache when each element is set
                        // up, not captured when the sort starts.
                        monsterListElement.Setup(OrganizationTwelveScene.UserData.UpartyCategories, data);
                    });
                
                // An empty result still leaves the Id 0 entry on screen and opens an OK dialog
                // saying there is nothing to show.
                if(models.Count == 0) Dialog.ShowOk("沒有可顯示項目。"); 
                
            } );
        }
    }
}
