/*
 * Shows a stadium quest's details and missions, the player's selected party (members, leader
 * skill, spirit and its skills, equipped battle items and food), and starts the quest in battle.
 * Show stores the quest id, reads the saved party index from user preferences and loads the quest
 * details; when the details arrive it fills the quest cell and missions, wires the buttons through
 * SetButton and activates the panel. SetPartyData is the central refresh: it saves the chosen
 * index, fetches the user's foods and items, redraws every party widget and pushes the spirit list
 * through uSpiritSlotsSubject, and SetSpirit then fills the spirit skill tabs. currentPartyIndex
 * and selectedUPartyCategoryViewModel are shared state read by the go button and changed by
 * UpdateFoodAndItem, the callback given to BattleItemSelectPanel. Subscriptions held in
 * autoDispose are cleared on each Show, while those added with AddTo(this) last as long as the
 * component.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Otogi.ApiClients;
using Otogi.Battle;
using BattleClient = Otogi.Battle.BattleClient;
using Otogi;
using Otogi.Models;
using UnityConstants;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using static Otogi.BattleItemSelectPanel;

/// <summary>
/// The serialized arrays must be sized for the indexes the code uses: skillTabs needs at least five
/// entries (0 to 4), partyButtons at least five because the arrows cycle 0 to 4, and
/// battleItemButton no more than four because it indexes the four-entry itemModels array.
/// </summary>
public class StadiumQuestPanel : MonoBehaviour
{
    [SerializeField]
    private Button backButton;
    [SerializeField]
    private Button goButton;
    [Header("Party")]
    [SerializeField]
    private ItemIcon[] partyIcon;
    [SerializeField]
    private ItemIcon spiritIcon;
    /// <summary>
    /// Index 0 holds the leader skill, 1 the spirit passive skill, and 2 to 4 the spirit's active
    /// skills 1 to 3.
    /// </summary>
    [SerializeField]
    private SkillTabData[] skillTabs;
    [SerializeField]
    private Text partyNumber;
    [SerializeField]
    private Button organizationButton;
    [SerializeField]
    private Button partyLeftButton;
    [SerializeField]
    private Button partyRightButton;
    /// <summary>
    /// Position in this array equals the party index used in GlobalDataManager.UPartys and
    /// currentPartyIndex.
    /// </summary>
    [SerializeField]
    private PartySelectData[] partyButtons;
    [Header("Item & Food")]
    [SerializeField]
    private Button[] battleItemButton;
    [SerializeField]
    private Button battleFoodButton;
    [SerializeField]
    private BattleItemSelectPanel battleItemSelectPanel;
    [Header("Sprite")]
    [SerializeField]
    private Sprite noneImage;
    [Header("Quest")]
    [SerializeField]
    private QuestListCell questCell;
    [Header("Mission")]
    [SerializeField]
    private StadiumMissionObject[] missionObject;

    /// <summary>
    /// Zero-based index of the displayed party, also used to pick the party passed to StartQuest;
    /// shown to the player as index + 1.
    /// </summary>
    private int currentPartyIndex;
    /// <summary>
    /// Party being displayed; UpdateFoodAndItem writes the player's item and food choices straight
    /// into this object.
    /// </summary>
    private UPartyCategoryViewModel selectedUPartyCategoryViewModel;
    /// <summary>
    /// Snapshot of the user's spirits taken on the first Show and reused afterwards; it is emitted
    /// through the subject on every party refresh.
    /// </summary>
    private List<USpiritSlotViewModel> uSpiritSlots;
    /// <summary>
    /// Each emission recomputes the spirit icon from the current leader's attribute.
    /// </summary>
    private Subject<List<USpiritSlotViewModel>> uSpiritSlotsSubject = new Subject<List<USpiritSlotViewModel>>();
    /// <summary>
    /// Holds the button and party-refresh subscriptions; Show clears it before new ones are added
    /// so they do not pile up across repeated Shows.
    /// </summary>
    private CompositeDisposable autoDispose = new CompositeDisposable();
    private MSkill leaderSkillData;
    private int questId;
    /// <summary>
    /// Last highlighted party button, kept so its sprite can be switched back to off when another
    /// party is chosen.
    /// </summary>
    private PartySelectData prevPartyButton;

    void Awake()
    {
    }

    /// <summary>
    /// Starts three independent async strands: the spirit icon subscription, the preference fetch
    /// that leads to SetPartyData, and the quest detail fetch that fills and activates the panel;
    /// the party data may arrive before or after the panel becomes active.
    /// </summary>
    public void Show(int questId)
    {
        this.questId = questId;

        // Reads the first party member, which SetPartyData has sorted by Position before emitting,
        // and shows the first spirit whose attribute matches; First throws if no spirit has that
        // attribute.
        uSpiritSlotsSubject.Subscribe(list =>
        {
            var attribute = MasterDataManager.Instance.MMonsters[selectedUPartyCategoryViewModel.UParties.First().UMonster.MMonsterId].Attribute;
            MSpirit mSpirit = MasterDataManager.Instance.MSpirits[list.Where(sl => sl.Attribute == attribute).First().USpirit.MSpiritId];
            spiritIcon.SetItem(ItemType.Monster, mSpirit.RootMSpiritId);
            spiritIcon.GetComponent<Image>().enabled = true;
        });

        // Disposes the previous Show's button and refresh subscriptions; this must run before
        // SetPartyData and SetButton add new ones.
        autoDispose.Clear();
        // Only the first Show takes the spirit snapshot; later Shows reuse it.
        if (uSpiritSlots == null)
        {
            uSpiritSlots = GlobalDataManager.Instance.USpirits.Value.ToList();
        }

        GlobalDataManager.Instance.UpdateUserPreference().Subscribe(response =>
        {
            // A missing preference falls back to party 0; int.Parse throws if the stored value is
            // not a number.
            var selectedIndex = response.SelectedPartyIndex ?? "0";
            SetPartyData(int.Parse(selectedIndex));
        });

        // The task result is moved back to the main thread before any Unity UI object is touched.
        OtogiApiClientCreator.Instance.GetApiClient<QuestClient>().GetQuestDetailsAsync(questId).ToObservable().ObserveOnMainThread()
            .Subscribe(response =>
            {
                var questDetailsViewModel = response.Result;
                questCell.SetInfo(questDetailsViewModel, questDetailsViewModel.Type, false);
                SetQuestMission(questDetailsViewModel);
                SetButton();
                // The panel is activated only after the quest cell, missions and buttons are set.
                gameObject.SetActive(true);
            });
    }

    private void SetButton()
    {
        // Take(1) makes one click hide the panel and end this subscription, which is tied to the
        // component rather than autoDispose.
        backButton.OnClickAsObservableWithEffect().Take(1)
            .Subscribe(_ => gameObject.SetActive(false))
            .AddTo(this);

        organizationButton.OnClickAsObservableWithEffect()
            .Subscribe(_ =>
            {
                SceneChanger.Instance.Next(UnitySceneNames.Organization, null, new FadeTransition(FadeTransition.Control.Auto));
            })
            .AddTo(autoDispose);

        // Asks the server whether the quest can be played; a shortage of dungeon points shows a
        // dialog and stops, otherwise the quest is started with the current party and the scene
        // changes to the adventure.
        goButton.OnClickAsObservableWithEffect()
            .Subscribe(_ =>
            {
                OtogiApiClientCreator.Instance.GetApiClient<QuestClient>().GetCanPlayAsync(questId, false).ToObservable().ObserveOnMainThread()
                    .Subscribe(canPlayResponse =>
                    {
                        var questFlag = canPlayResponse.Result.FailedConditions;
                        // This is the only failed condition checked here; any other flag still
                        // leads to StartQuest.
                        if (questFlag.HasFlag(Constant.FailedReasons.NotEnoughDungeonPoints))
                        {
                            Dialog.Show<OKDialog>(new OKDialog.Arguments("DP不足\n無法前往關卡。"));
                            return;
                        }

                        var uparty = GlobalDataManager.Instance.UPartys.Value[currentPartyIndex];
                        // Integer division drops the last two digits, e.g. quest 12345 gives
                        // location 123.
                        var locationId = questId / 100;
                        QuestService.StartQuest(locationId, questId, uparty.Id).Subscribe(response =>
                        {
                            // The adventure scene id comes from the global QuestDetailsViewModel,
                            // not from the details loaded in Show; BattleId.Value throws if the
                            // response has no battle id.
                            SceneChanger.Instance.ToAdventure(GlobalDataManager.Instance.QuestDetailsViewModel.Value.BeforeMSceneId, UnitySceneNames.Battle, new BattleClient.SceneStartParameters()
                            {
                                BattleId = response.BattleId.Value,
                                LocationId = locationId,
                                QuestId = this.questId,
                                PartyCategoryId = uparty.Id,
                                HelperId = null,
                                IsParticipation = false,
                                CanLoop = false,
                                NextScene = UnitySceneNames.Battle
                            });
                        });
                    }).AddTo(this);
            }).AddTo(autoDispose);


        foreach (PartySelectData data in partyButtons)
        {
            // Each button's array position becomes its party index, captured per iteration for the
            // lambda; a button listed twice would map to its first position.
            int index = Array.IndexOf(partyButtons, data);
            data.button.OnClickAsObservableWithEffect()
                        .Subscribe(_ => SetPartyData(index))
                        .AddTo(autoDispose);
        }

        partyLeftButton.OnClickAsObservableWithEffect()
            .Subscribe(_ =>
            {
                // Going left from 0 wraps to 4 and going right from 4 wraps to 0, so the cycle is
                // fixed at five parties whatever the length of partyButtons.
                currentPartyIndex--;
                if (currentPartyIndex < 0)
                {
                    currentPartyIndex = 4;
                }
                SetPartyData(currentPartyIndex);
            })
            .AddTo(autoDispose);

        partyRightButton.OnClickAsObservableWithEffect()
            .Subscribe(_ =>
            {
                currentPartyIndex++;
                if (currentPartyIndex >= 5)
                {
                    currentPartyIndex = 0;
                }
                SetPartyData(currentPartyIndex);
            })
            .AddTo(autoDispose);

    }

    //設定任務
    private void SetQuestMission(QuestDetailsViewModel questDetailsViewModel)
    {
        // With no missions every slot is set empty; the null-conditional calls skip slots left
        // unassigned in the inspector.
        if (!questDetailsViewModel.Missions.Any())
        {
            foreach (var mission in missionObject)
            {
                mission?.SetEmptyMission();
            }
            return;
        }

        for (int i = 0; i < missionObject.Length; i++)
        {
            // E.g. two missions and three slots: slots 0 and 1 get missions and slot 2 is emptied;
            // missions beyond the slot count are not shown.
            if (i < questDetailsViewModel.Missions.Count)
            {
                missionObject[i]?.SetInfo(questDetailsViewModel.Missions[i]);
            }
            else
            {
                missionObject[i]?.SetEmptyMission();
            }
        }

    }
    
    /// <summary>
    /// Sets the index at once, then saves it as a preference and fetches foods and items in
    /// parallel; CombineLatest emits after all three complete, and each is a single task, so the
    /// redraw runs once per call. It reads the party by the captured index, not by
    /// currentPartyIndex, which a later click may already have changed.
    /// </summary>
    private void SetPartyData(int index)
    {
        currentPartyIndex = index;
        var response = OtogiApiClientCreator.Instance.GetApiClient<UUsersClient>().SetPreferenceAsync("SelectedPartyIndex", new ValueModel { Value = currentPartyIndex.ToString() }).ToObservable();
        Observable.CombineLatest(response,
                OtogiApiClientCreator.Instance.GetApiClient<UFoodsClient>().GetUFoodsAsync().ToObservable(),
                OtogiApiClientCreator.Instance.GetApiClient<UItemsClient>().GetUItemsAsync(true).ToObservable(),
                (a, foods, items) => new
                {
                    Response = a,
                    foods = foods.Result,
                    items = items.Result
                })
           .ObserveOnMainThread()
            .Subscribe(data =>
            {
                selectedUPartyCategoryViewModel = GlobalDataManager.Instance.UPartys.Value[index];
                // Sorting by Position and writing the list back means UParties[0] is the lowest
                // position; the icon order, the leader skill lookup and the spirit icon all depend
                // on this.
                selectedUPartyCategoryViewModel.UParties = selectedUPartyCategoryViewModel.UParties
                                                                        .OrderBy(up => up.Position)
                                                                        .ToList();
                // Emitted after selectedUPartyCategoryViewModel is set, because the subject's
                // handler reads it.
                uSpiritSlotsSubject.OnNext(uSpiritSlots);

                //Party Icon
                for (int i = 0; i < partyIcon.Length; i++)
                {
                    // Slots beyond the party size are cleared and their image hidden.
                    if (i < selectedUPartyCategoryViewModel.UParties.Count)
                    {
                        UMonsterDetailViewModel monster = selectedUPartyCategoryViewModel.UParties[i].UMonster;
                        partyIcon[i].SetItem(ItemType.Monster, monster.MMonsterId);
                        partyIcon[i].GetComponent<Image>().enabled = true;
                    }
                    else
                    {
                        partyIcon[i].Clear();
                        partyIcon[i].GetComponent<Image>().enabled = false;
                    }

                }

                // The array holds references to the party's equipped items, so setting Stock below
                // updates the party view model itself.
                EquippedItemViewModel[] itemModels = { selectedUPartyCategoryViewModel.EquippedItem1,
                                                                selectedUPartyCategoryViewModel.EquippedItem2,
                                                                selectedUPartyCategoryViewModel.EquippedItem3,
                                                                selectedUPartyCategoryViewModel.EquippedItem4 };

                //Item
                for (int i = 0; i < battleItemButton.Length; i++)
                {
                    var itemIcon = battleItemButton[i].GetComponent<ItemIcon>();
                    battleItemButton[i].GetComponent<Image>().GetComponent<Image>().enabled = true;
                    // Stock is refreshed from the fetched user items; an item the user no longer
                    // has gets stock 0.
                    if (itemModels[i] != null)
                    {
                        var item = data.items.Where(x => x.MItemId == itemModels[i].MItemId).FirstOrDefault();
                        if (item != null)
                        {
                            itemModels[i].Stock = item.Stock;
                        }
                        else
                        {
                            itemModels[i].Stock = 0;
                        }
                    }

                    if (itemModels[i] != null)
                    {
                        itemIcon.SetItem(ItemType.Item, itemModels[i].MItemId);
                    }
                    else
                    {
                        // An empty slot shows the none sprite instead of an item icon.
                        battleItemButton[i].GetComponent<Image>().sprite = noneImage;
                    }

                    // Clears listeners left on onClick by the previous refresh before subscribing
                    // again, since this block runs on every party change.
                    battleItemButton[i].onClick.RemoveAllListeners();
                    battleItemButton[i].OnClickAsObservableWithEffect()
                        .Subscribe(_ =>
                        {
                            // Opens the selection panel for the current party, with
                            // UpdateFoodAndItem as the callback that applies the choice.
                            battleItemSelectPanel.Show(selectedUPartyCategoryViewModel, UpdateFoodAndItem);
                        })
                        .AddTo(this);
                }

                //Food 
                EquippedFoodViewModel foodModels = selectedUPartyCategoryViewModel.EquippedFood;
                // Same stock refresh as the items: an unknown food gets stock 0.
                if (foodModels != null)
                {
                    var food = data.foods.Where(x => x.MFoodId == foodModels.MFoodId).FirstOrDefault();
                    if (food != null)
                    {
                        foodModels.Stock = food.Stock;
                    }
                    else
                    {
                        foodModels.Stock = 0;
                    }
                }

                var battleFoodItemIcon = battleFoodButton.GetComponent<ItemIcon>();
                // The none sprite is set first; SetItem replaces it only when food is equipped.
                battleFoodButton.GetComponent<Image>().sprite = noneImage;
                if (foodModels != null)
                {
                    battleFoodItemIcon.SetItem(ItemType.Food, selectedUPartyCategoryViewModel.EquippedFood.MFoodId);
                }
                battleFoodButton.onClick.RemoveAllListeners();
                battleFoodButton.OnClickAsObservableWithEffect()
               .Subscribe(_ =>
               {
                   battleItemSelectPanel.Show(selectedUPartyCategoryViewModel, UpdateFoodAndItem);
               })
               .AddTo(this);

                //Leader Skill
                var leader = selectedUPartyCategoryViewModel.UParties.First().UMonster;
                // The leader is the first member after sorting; its master entry gives the leader
                // skill id.
                var leaderMonsterData = MasterDataManager.Instance.MMonsters.GetDataById(leader.MMonsterId);
                var leaderSkill = MasterDataManager.Instance.MSkills.GetDataById(leaderMonsterData.MLeaderSkillId);
                skillTabs[0].SetSkillText(leaderSkill.Name, leaderSkill.Description);
                // Cached so InitializedSkillTabsDataText can rewrite tab 0 after SetSpirit
                // finishes.
                leaderSkillData = leaderSkill;
                //Spirit
                SetSpirit(selectedUPartyCategoryViewModel.UParties);

                //PartyIndex
                partyNumber.text = $"第{currentPartyIndex + 1}PT";

                // Switches the previous button back to off and the current one to on, e.g. moving
                // from party 0 to 1 swaps their sprites.
                if (prevPartyButton != null)
                {
                    prevPartyButton.img.sprite = prevPartyButton.off;
                }
                prevPartyButton = partyButtons[currentPartyIndex];
                partyButtons[currentPartyIndex].img.sprite = partyButtons[currentPartyIndex].on;
            }).AddTo(autoDispose);
    }

    /// <summary>
    /// A tab toggle with on/off marker objects and a content panel; Hide also turns the toggle off
    /// if it is on.
    /// </summary>
    [Serializable]
    private class QuestTabData
    {
        [SerializeField]
        private Toggle tab;
        [SerializeField]
        private GameObject on;
        [SerializeField]
        private GameObject off;
        [SerializeField]
        private GameObject panel;

        public IObservable<bool> OnTabActionAsObservable()
        {
            return tab.OnValueChangedAsObservable();
        }

        public void Show()
        {
            on.SetActive(true);
            off.SetActive(false);
            panel.SetActive(true);
        }

        public void Hide()
        {
            on.SetActive(false);
            off.SetActive(true);
            panel.SetActive(false);
            if (tab.isOn) { tab.isOn = false; }
        }
    }

    /// <summary>
    /// One skill tab: a toggle plus name and description texts that are shown only while the tab is
    /// on.
    /// </summary>
    [Serializable]
    private class SkillTabData
    {
        [SerializeField]
        private Toggle tab;
        [SerializeField]
        private Text skillName;
        [SerializeField]
        private Text skillDescription;

        public void SetActive(bool value)
        {
            tab.gameObject.SetActive(value);
        }

        public IObservable<bool> OnTabActionAsObservable()
        {
            return tab.OnValueChangedAsObservable();
        }

        public bool GetTabActive()
        {
            return tab.isOn;
        }

        public void SetTabActive(bool active)
        {
            tab.isOn = active;
        }

        /// <summary>
        /// Disables both the image and the toggle so the open tab cannot be clicked again.
        /// </summary>
        public void SetTabEnabled(bool active)
        {
            tab.GetComponent<Image>().enabled = active;
            tab.enabled = active;
        }

        public void SetSkillText(string name, string desc)
        {
            skillName.text = name;
            skillDescription.text = desc;
        }

        public void ShowSkillText()
        {
            skillName.enabled = true;
            skillDescription.enabled = true;
        }

        public void HideSkillText()
        {
            skillName.enabled = false;
            skillDescription.enabled = false;
        }
    }

    /// <summary>
    /// Callback from BattleItemSelectPanel: ensures all four item slots exist so
    /// GetEquippedItemViewModel never returns null for writes, then either copies each chosen item
    /// into its slot or clears the slot. The items array must be at least as long as
    /// battleItemButton.
    /// </summary>
    private void UpdateFoodAndItem(BattleBringItem[] items, BattleBringItem food)
    {
        if (selectedUPartyCategoryViewModel.EquippedItem1 == null)
        {
            selectedUPartyCategoryViewModel.EquippedItem1 = new EquippedItemViewModel();
        }

        if (selectedUPartyCategoryViewModel.EquippedItem2 == null)
        {
            selectedUPartyCategoryViewModel.EquippedItem2 = new EquippedItemViewModel();
        }

        if (selectedUPartyCategoryViewModel.EquippedItem3 == null)
        {
            selectedUPartyCategoryViewModel.EquippedItem3 = new EquippedItemViewModel();
        }

        if (selectedUPartyCategoryViewModel.EquippedItem4 == null)
        {
            selectedUPartyCategoryViewModel.EquippedItem4 = new EquippedItemViewModel();
        }

        for (int i = 0; i < battleItemButton.Length; i++)
        {
            // An item with zero stock is treated as no item and its slot is cleared.
            if (items[i] != null && items[i].Stock != 0)
            {
                battleItemButton[i].GetComponent<ItemIcon>().SetItem(ItemType.Item, items[i].Id);
                battleItemButton[i].GetComponent<Image>().enabled = true;
                GetEquippedItemViewModel(i).MItemId = items[i].Id;
                GetEquippedItemViewModel(i).UItemId = items[i].UId;
                GetEquippedItemViewModel(i).Stock = items[i].Stock;
            }
            else
            {
                Debug.Log(i);
                battleItemButton[i].GetComponent<Image>().sprite = noneImage;
                battleItemButton[i].GetComponent<Image>().enabled = true;
                // Mirrors GetEquippedItemViewModel's mapping from slot index to EquippedItem
                // property.
                switch (i)
                {
                    case 0: selectedUPartyCategoryViewModel.EquippedItem1 = null; break;
                    case 1: selectedUPartyCategoryViewModel.EquippedItem2 = null; break;
                    case 2: selectedUPartyCategoryViewModel.EquippedItem3 = null; break;
                    case 3: selectedUPartyCategoryViewModel.EquippedItem4 = null; break;
                }
            }
        }

        // Food is created on demand and given the chosen id, user id and stock; null or zero-stock
        // food clears the slot.
        if (food != null && food.Stock != 0)
        {
            battleFoodButton.GetComponent<Image>().enabled = true;
            battleFoodButton.GetComponent<ItemIcon>().SetItem(ItemType.Food, food.Id);

            if (selectedUPartyCategoryViewModel.EquippedFood == null)
            {
                selectedUPartyCategoryViewModel.EquippedFood = new EquippedFoodViewModel();
            }
            var eqFood = selectedUPartyCategoryViewModel.EquippedFood;
            eqFood.MFoodId = food.Id;
            eqFood.UFoodId = food.UId;
            eqFood.Stock = food.Stock;
        }
        else
        {
            battleFoodButton.GetComponent<Image>().sprite = noneImage;
            selectedUPartyCategoryViewModel.EquippedFood = null;
        }
    }

    /// <summary>
    /// Maps 0 to 3 onto EquippedItem1 to EquippedItem4; any other value gives null.
    /// </summary>
    private EquippedItemViewModel GetEquippedItemViewModel(int order)
    {
        switch (order)
        {
            case 0:
                return selectedUPartyCategoryViewModel.EquippedItem1;
            case 1:
                return selectedUPartyCategoryViewModel.EquippedItem2;
            case 2:
                return selectedUPartyCategoryViewModel.EquippedItem3;
            case 3:
                return selectedUPartyCategoryViewModel.EquippedItem4;
            default:
                return null;
        }
    }

    /// <summary>
    /// Public serializable data for one party button; SetPartyData swaps its on and off sprites
    /// into img.
    /// </summary>
    [Serializable]
    public class PartySelectData
    {
        public Button button;
        public Image img;
        public Sprite on;
        public Sprite off;
    }

    /// <summary>
    /// Fetches spirit slots from the server, takes the member at Position 1 as leader (First throws
    /// if there is none) and uses the spirit slot matching the leader's attribute to fill tabs 1 to
    /// 4.
    /// </summary>
    private void SetSpirit(List<UPartyViewModel> uPartys)
    {
        OtogiApiClientCreator.Instance.GetApiClient<USpiritSlotsClient>().GetUSpiritSlotsAsync().ToObservable().ObserveOnMainThread().Subscribe(response =>
        {
            var master = MasterDataManager.Instance;
            var leader = uPartys.First(up => up.Position == 1).UMonster;
            var leaderMonster = master.MMonsters[leader.MMonsterId];
            var uSpirit = response.Result.FirstOrDefault(r => r.Attribute == leaderMonster.Attribute).USpirit;
            var mSpirit = master.MSpirits.FirstOrDefault(msp => msp.Id == uSpirit.MSpiritId);
            var spiritPassiveSkill = master.MSkills.FirstOrDefault(msk => msk.Id == master.MSpirits.FirstOrDefault(msp => msp.Id == uSpirit.MSpiritId)?.MPassiveSkillId);
            // When no passive skill is found, tab 1 keeps its previous text.
            if (spiritPassiveSkill != null)
            {
                skillTabs[1].SetSkillText(spiritPassiveSkill.Name, spiritPassiveSkill.Description);
            }


            // Tabs 2 to 4 are hidden when the spirit lacks that active skill.
            skillTabs[2].SetActive(mSpirit.MSkillId1 != null);
            if (mSpirit.MSkillId1 != null)
            {
                var spiritActiveSkill1 = master.MSkills.FirstOrDefault(msk => msk.Id == mSpirit.MSkillId1);
                skillTabs[2].SetSkillText(spiritActiveSkill1.Name, spiritActiveSkill1.Description);
            }

            skillTabs[3].SetActive(mSpirit.MSkillId2 != null);
            if (mSpirit.MSkillId2 != null)
            {
                var spiritActiveSkill2 = master.MSkills.FirstOrDefault(msk => msk.Id == mSpirit.MSkillId2);
                skillTabs[3].SetSkillText(spiritActiveSkill2.Name, spiritActiveSkill2.Description);
            }

            skillTabs[4].SetActive(mSpirit.MSkillId3 != null);
            if (mSpirit.MSkillId3 != null)
            {
                var spiritActiveSkill3 = master.MSkills.FirstOrDefault(msk => msk.Id == mSpirit.MSkillId3);
                skillTabs[4].SetSkillText(spiritActiveSkill3.Name, spiritActiveSkill3.Description);
            }

            // Rewrites tab 0 from the cached leader skill, then wires the tab toggles.
            InitializedSkillTabsDataText();

            InitializedSkillTabs();
        });
    }

    private void InitializedSkillTabsDataText()
    {
        skillTabs[0].SetSkillText(leaderSkillData.Name, leaderSkillData.Description);
    }

    /// <summary>
    /// Makes the tabs behave like one group: turning one on turns the others off, locks it and
    /// shows its text; turning it off unlocks it and hides the text. Ends by turning tab 0 on;
    /// Unity raises no change event if it is already on.
    /// </summary>
    private void InitializedSkillTabs()
    {
        for (var i = 0; i < skillTabs.Length; i++)
        {
            // Copied so each lambda keeps its own tab index instead of the loop's final value.
            var index = i;
            var data = skillTabs[index];
            data.OnTabActionAsObservable()
                .Subscribe(isOn =>
                {
                    if (isOn)
                    {
                        for (int j = 0; j < skillTabs.Length; j++)
                        {
                            if (j != index)
                            {
                                skillTabs[j].SetTabActive(false);
                            }
                        }
                        data.SetTabEnabled(false);
                        data.ShowSkillText();
                    }
                    else
                    {
                        data.SetTabEnabled(true);
                        data.HideSkillText();
                    }
                });
        }
        skillTabs.First().SetTabActive(true);
    }

    //設定任務
    [Serializable]
    private class StadiumMissionObject
    {
        //Mission Object
        [SerializeField]
        private GameObject cell;
        [SerializeField]
        private Image medalComplete;
        [SerializeField]
        private Text missionDescription;
        //Reward Object
        [SerializeField]
        private Text rewardDescription;
        [SerializeField]
        private ItemIcon rewardIcon;
        [SerializeField]
        private Image rewardComplete;

        /// <summary>
        /// Hides both completion images, shows placeholder text and a none sprite, and keeps the
        /// cell visible.
        /// </summary>
        public void SetEmptyMission()
        {
            medalComplete.enabled = false;
            missionDescription.text = "沒有任務";
            rewardDescription.text = string.Empty;
            rewardIcon.SetNoneSprite(ItemType.Item);
            rewardComplete.enabled = false;
            cell.SetActive(true);
        }

        /// <summary>
        /// IsCompleted drives both the mission medal and the reward completion image.
        /// </summary>
        public void SetInfo(QuestMissionViewModel model)
        {
            //Mission
            medalComplete.enabled = model.IsCompleted;
            missionDescription.text = model.Name;
            //Result
            var reward = model.Reward;
            rewardDescription.text = reward.ItemName;
            rewardIcon.SetItem(reward.ItemType, reward.ItemId);
            rewardIcon.enabled = true;
            rewardComplete.enabled = model.IsCompleted;
            cell.SetActive(true);
        }
    }
}
