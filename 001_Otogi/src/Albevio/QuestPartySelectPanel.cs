/*
 * Drives a pre-battle screen where the player picks one of five saved parties, reviews its
 * members, equipped items, food, leader skill and spirit skills, and then starts a normal, raid,
 * tower or PVP battle. Show and ShowPVP are the entry points: each resets per-show state, wires
 * the party controls through SetPartySelectButtonsAction, then wires okButton for its own battle
 * kind, with Show handing off to SetTowerModels when a tower sender model is given. SetPartyData
 * is the hub: it saves the chosen index as a server preference, fetches food and item stock,
 * refreshes every party widget and calls SetSpirit to fill the skill tabs.
 * selectedUPartyCategoryViewModel is the state shared by the OK handlers, UpdateFoodAndItem and
 * the spirit subject, so those only work once a SetPartyData response has arrived.
 */
using DG.Tweening;

using Albevio.ApiClients;
using Otogi.Models;
using Otogi.ApiClients;
using Otogi;
using System;
using System.Collections.Generic;
using System.Linq;

using UniRx;

using Unity.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Albevio
{
    public class QuestPartySelectPanel : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned before Show is called with a tower sender model, because
        /// SetPaymentTicketsDetailPanel reads it directly to bound the ticket stepper; it also
        /// supplies CurrentTickets.
        /// </summary>
        public TowerViewModel towerData { get; set; } //LimitBreakLevel .Levels .CurrentLevel CurrentPoints

        /// <summary>
        /// Set by SetTowerModels; the ticket buttons change StartTowerBattleModel.TicketsUsed here,
        /// and that value is what StartTowerBattle receives.
        /// </summary>
        public SenderTowerBattleModel SenderTowerModel { get; set; }

        public PVPViewModel pvpData { get; set; }
        /// <summary>
        /// Set by SetPVPModels; only its SceneContext is read, and it is passed on to the battle
        /// scene.
        /// </summary>
        public SenderPVPBattleModel SenderPVPModel { get; set; }

		/// <summary>
		/// One icon per party slot, filled in Position order; slots beyond the party's size are
		/// cleared and their Image disabled.
		/// </summary>
		[SerializeField] private ItemIcon[] memberImages;
		[SerializeField] private ItemIcon spiritImage;

		[SerializeField] private Text leaderSkillNameLabel;
		[SerializeField] private Text leaderSkillDescriptionLabel;

		[SerializeField] private Button organizationButton;

		[SerializeField] private Button partyLeftButton;
		[SerializeField] private Button partyRightButton;
		/// <summary>
		/// Indexed by party index; SetPartyData swaps their sprites between on and off to mark the
		/// current party.
		/// </summary>
		[SerializeField] private PartySelectDara[] partyButtons;

		/// <summary>
		/// Paired by index with EquippedItem1 to EquippedItem4, so SetPartyData and
		/// UpdateFoodAndItem expect no more than four buttons.
		/// </summary>
		[SerializeField] private Button[] itemButtons;
		[SerializeField] private Button foodButton;
		[SerializeField] private BattleItemSelectPanel battleItemSelectPanel;

		[SerializeField] private QuestListCell questCell;
		[SerializeField] private QuestMissionCell[] missionCells;

		[SerializeField] private Button backButton;
		[SerializeField] private Button okButton;

		/// <summary>
		/// confirm is used when a helper may be chosen, since OK then opens helper selection;
		/// departure is used when OK starts the quest directly.
		/// </summary>
		[Header("ButtonSprite")][SerializeField] private Sprite confirm;
		[SerializeField] private Sprite departure;

		/// <summary>
		/// Placeholder sprite for item and food slots with nothing equipped.
		/// </summary>
		[Header("ItemSprite")][SerializeField] private Sprite none;

		[SerializeField] private QuestHelperSelectPanel helperSelectPanel;

		[SerializeField] private PaymentTickets paymentTickets;

		[SerializeField] private GameObject battlePreloadManagerPrefab;

		/// <summary>
		/// Tab 0 holds the leader skill, tab 1 the spirit's passive skill, and tabs 2 to 4 the
		/// spirit's MSkillId1 to MSkillId3.
		/// </summary>
		[SerializeField] private SkillTabData[] skillTabs;

		/// <summary>
		/// Captured on the first Show and kept afterwards; every party change pushes it through
		/// uSpiritSlotsSubject.
		/// </summary>
		private List<USpiritSlotViewModel> uSpiritSlots;
		private UPartyCategoryViewModel selectedUPartyCategoryViewModel;

		[SerializeField] private Text partyNumber;

		/// <summary>
		/// Zero-based party index; the arrow buttons keep it in 0 to 4 and the label shows it plus
		/// one.
		/// </summary>
		private int currentPartyIndex;

		/// <summary>
		/// Remembers the highlighted party button so the next selection can reset it to its off
		/// sprite.
		/// </summary>
		private PartySelectDara prevPartyButton;

		/// <summary>
		/// Groups the tower ticket widgets: getPoints shows the points bought and tickets the
		/// count, both written by SetPaymentDetailData.
		/// </summary>
		[Serializable]
		private class PaymentTickets
		{
			public Text getPoints;
			public Text tickets;

			[SerializeField] private Image ticketImage;
			[SerializeField] private Sprite cosmosTicketSprite;

			public GameObject TicketsObj;
			public Button plusButton;
			public Button minusButton;
			public Button maxButton;
			public Button minButton;

			public void ChangeTicketSprite()
			{
				ticketImage.sprite = cosmosTicketSprite;
			}

			public void SetActive(bool active)
			{
				// Toggles only the ticket image; TicketsObj is hidden separately by SetTowerModels
				// when there is no rival.
				ticketImage?.gameObject.SetActive(active);
			}
		}

		[SerializeField] private QuestRestrictionWindow restrictionWindow;

		/// <summary>
		/// Holds the subscriptions of one showing; Show and ShowPVP clear it first so button
		/// handlers from an earlier showing do not fire alongside the new ones.
		/// </summary>
		private CompositeDisposable autoDisposable = new CompositeDisposable();

		/// <summary>
		/// Carries what StartTowerBattle needs. CurrentTicket is an upper bound for the ticket
		/// stepper, and SceneContext must be a TowerScene.TowerSceneContext because SetTowerModels
		/// casts it to read the tower type.
		/// </summary>
		public class SenderTowerBattleModel
		{
			public int TowerId;
			public int MQuestId { get; set; }
			public int CurrentTicket;
			public StartTowerBattleModel StartTowerBattleModel;

			public object SceneContext { get; set; }
		}

		/// <summary>
		/// PVP counterpart of SenderTowerBattleModel; here only SceneContext is read.
		/// </summary>
		public class SenderPVPBattleModel
		{
			public int PVPId;
			public int MQuestId { get; set; }
			public int CurrentTicket;
			public StartPVPBattleModel StartPVPBattleModel;

			public object SceneContext { get; set; }
		}

		[SerializeField] private RescueWindow rescueWindow;

		/// <summary>
		/// Fed by SetPartyData after it has set selectedUPartyCategoryViewModel, which the Awake
		/// handler reads.
		/// </summary>
		private Subject<List<USpiritSlotViewModel>> uSpiritSlotsSubject = new Subject<List<USpiritSlotViewModel>>();
		/// <summary>
		/// Subscribed once for the component's life and not added to autoDisposable, so it survives
		/// the Clear at each Show. The handler takes the attribute of the first member (the leader,
		/// since SetPartyData sorts by Position), picks the first spirit slot with that attribute
		/// and shows its root spirit; First requires such a slot to exist.
		/// </summary>
		private void Awake()
		{
			uSpiritSlotsSubject.Subscribe(list =>
			{
				var attribute = MasterDataManager.Instance.MMonsters[selectedUPartyCategoryViewModel.UParties.First().UMonster.MMonsterId]
					.Attribute;

				var mSpirit = MasterDataManager.Instance.MSpirits[list.Where(sl => sl.Attribute == attribute).First().USpirit
					.MSpiritId];
				spiritImage.SetItem(ItemType.Spirit, mSpirit.RootMSpiritId);
				spiritImage.GetComponent<Image>().enabled = true;
			});
		}

		/// <summary>
		/// Recreated on each Show; SetPartyData stores the leader skill here so tab 0 can be filled
		/// after SetSpirit's later server response.
		/// </summary>
		private SkillData skillData;

		/// <summary>
		/// canLoop and isParticipation are forwarded into the battle's SceneStartParameters,
		/// showKeys goes to the quest cell, and backButtonCallback runs when Back is pressed,
		/// before the panel hides.
		/// </summary>
		public void Show(QuestViewModel questViewModel, bool canLoop, bool isParticipation, Action backButtonCallback = null, SenderTowerBattleModel senderTowerModel = null, bool showKeys = true, GameObject originCell = null, bool isSummoner = false)
		{
			skillData = new SkillData();
			// Clearing disposes the previous showing's button subscriptions before new ones are
			// added.
			autoDisposable.Clear();

			questCell?.HideKey();

			// The spirit slot list is taken from GlobalDataManager only once, on the first
			// showing.
			if (this.uSpiritSlots == null)
			{
				this.uSpiritSlots = GlobalDataManager.Instance.USpirits.Value.ToList();
			}

			SetPartySelectButtonsAction(backButtonCallback);

			gameObject.SetActive(true);

			// The tower path returns early, so quest details, missions and the regular OK handler
			// below are not wired for towers.
			if (senderTowerModel != null)
			{
				SetTowerModels(canLoop, isParticipation, senderTowerModel);
				paymentTickets.SetActive(true);
				return;
			}

			paymentTickets.SetActive(false);

			// Quest details arrive asynchronously; the cell and mission rows are filled on the
			// main thread when they do.
			GlobalDataManager.Instance.UpdateQuestDetailsViewModel(questViewModel.Id)
				.ObserveOnMainThread()
				.Subscribe(resp =>
				{
					var questDetailsViewModel = resp;
					questCell?.SetInfo(questDetailsViewModel, questViewModel.Type, showKeys);
					SetQuestMissions(questDetailsViewModel);
				})
				.AddTo(autoDisposable);

			if (!questViewModel.IsHelperAllowed)
			{
				okButton.GetComponent<Image>().sprite = departure;

			}
			else
			{
				okButton.GetComponent<Image>().sprite = confirm;
			}

			okButton.OnClickAsObservableWithEffect(TimeSpan.FromSeconds(1))
				.Subscribe(_ =>
				{
					// If a restriction window is present, a party is selected and CheckRestriction
					// reports a violation of the quest's rarity range, the press stops here.
					if (this.restrictionWindow != null && this.selectedUPartyCategoryViewModel != null
					&& this.restrictionWindow.CheckRestriction(this.selectedUPartyCategoryViewModel, questViewModel.MinRarity, questViewModel.MaxRarity))
					{
						return;
					}

					if (!questViewModel.IsHelperAllowed)
					{
						// The selection is written into the QuestListPanel's data because every
						// start call below reads its ids back from there; the helper is cleared
						// since this path has none.
						var questListData = FindObjectOfType<QuestListPanel>().QuestData;
						questListData.SelectedUPartyCategoryViewModel = this.selectedUPartyCategoryViewModel;
						questListData.SelectedQuestHelperUMonsterViewModel = null;

						// Four branches: a raid summoner chooses a participation mode in the
						// rescue window; a raid without UraidId is started fresh through
						// StartRaid; a raid with UraidId is joined through StartQuest with raidId;
						// anything else is a plain quest.
						if (questViewModel.Type == QuestType.Raid && isSummoner)
						{
							this.rescueWindow.ShowWindow(new RescueWindow.Arguments(false, () => { }))
								.Subscribe(participationMode =>
								{
									// When CheckStart is false the rescue window's choice is not
									// accepted and no quest starts.
									if (!this.rescueWindow.CheckStart())
									{
										return;
									}

									QuestService.StartQuest(
											questListData.SelectedLocationViewModel.Id,
											questListData.SelectedQuestViewModel.Id,
											questListData.SelectedUPartyCategoryViewModel.Id,
											helperUMonsterId: questListData.SelectedQuestHelperUMonsterViewModel?.UMonsterId,
											raidParticipationMode: participationMode
										)
										.Subscribe(response =>
										{
											SceneChanger.Instance.ToAdventure(GlobalDataManager.Instance.QuestDetailsViewModel.Value.BeforeMSceneId, UnityConstants.UnitySceneNames.Battle, new Otogi.Battle.BattleClient.SceneStartParameters()
											{
												BattleId = response.BattleId.Value,
												LocationId = questListData.SelectedLocationViewModel.Id,
												QuestId = questListData.SelectedQuestViewModel.Id,
												PartyCategoryId = questListData.SelectedUPartyCategoryViewModel.Id,
												HelperId = questListData.SelectedQuestHelperUMonsterViewModel?.UMonsterId,
												IsRaid = true,
												IsSummoner = true,
												IsParticipation = isParticipation,
												CanLoop = canLoop,
											}, true);
										});
								});
							return;
						}
						else if (questViewModel.Type == QuestType.Raid && questListData.UraidId == null)
						{
							// No UraidId means no raid to join, so a new one is created and the
							// battle opens with IsSummoner false.
							QuestService.StartRaid(
									questListData.SelectedLocationViewModel.Id,
									questListData.SelectedQuestViewModel.Id,
									questListData.SelectedUPartyCategoryViewModel.Id
								)
								.Subscribe(response =>
								{
									SceneChanger.Instance.ToAdventure(GlobalDataManager.Instance.QuestDetailsViewModel.Value.BeforeMSceneId, UnityConstants.UnitySceneNames.Battle, new Otogi.Battle.BattleClient.SceneStartParameters()
									{
										BattleId = response.BattleId.Value,
										LocationId = questListData.SelectedLocationViewModel.Id,
										QuestId = questListData.SelectedQuestViewModel.Id,
										PartyCategoryId = questListData.SelectedUPartyCategoryViewModel.Id,
										HelperId = questListData.SelectedQuestHelperUMonsterViewModel?.UMonsterId,
										IsRaid = true,
										IsSummoner = false,
										IsParticipation = isParticipation,
										CanLoop = canLoop,
									}, true);
								});
						}
						else if (questViewModel.Type == QuestType.Raid)
						{
							// Joins the raid identified by UraidId; IsRaid and IsSummoner are left
							// at their defaults here.
							QuestService.StartQuest(
								questListData.SelectedLocationViewModel.Id,
								questListData.SelectedQuestViewModel.Id,
								questListData.SelectedUPartyCategoryViewModel.Id,
								helperUMonsterId: questListData.SelectedQuestHelperUMonsterViewModel?.UMonsterId,
								raidId: questListData.UraidId)
								.Subscribe(response =>
								{
									SceneChanger.Instance.ToAdventure(GlobalDataManager.Instance.QuestDetailsViewModel.Value.BeforeMSceneId, UnityConstants.UnitySceneNames.Battle, new Otogi.Battle.BattleClient.SceneStartParameters()
									{
										BattleId = response.BattleId.Value,
										LocationId = questListData.SelectedLocationViewModel.Id,
										QuestId = questListData.SelectedQuestViewModel.Id,
										PartyCategoryId = questListData.SelectedUPartyCategoryViewModel.Id,
										HelperId = questListData.SelectedQuestHelperUMonsterViewModel?.UMonsterId,
										IsParticipation = isParticipation,
										CanLoop = canLoop,
									}, true);
								});
						}
						else
						{
							// Plain quest; unlike the raid branches it sets NextScene to the
							// battle scene.
							QuestService.StartQuest(
								questListData.SelectedLocationViewModel.Id,
								questListData.SelectedQuestViewModel.Id,
								questListData.SelectedUPartyCategoryViewModel.Id,
								helperUMonsterId: questListData.SelectedQuestHelperUMonsterViewModel?.UMonsterId)
								.Subscribe(response =>
								{
									SceneChanger.Instance.ToAdventure(GlobalDataManager.Instance.QuestDetailsViewModel.Value.BeforeMSceneId, UnityConstants.UnitySceneNames.Battle, new Otogi.Battle.BattleClient.SceneStartParameters()
									{
										BattleId = response.BattleId.Value,
										LocationId = questListData.SelectedLocationViewModel.Id,
										QuestId = questListData.SelectedQuestViewModel.Id,
										PartyCategoryId = questListData.SelectedUPartyCategoryViewModel.Id,
										HelperId = questListData.SelectedQuestHelperUMonsterViewModel?.UMonsterId,
										IsParticipation = isParticipation,
										CanLoop = canLoop,
										NextScene = UnityConstants.UnitySceneNames.Battle,
									}, true);
								});
						}
					}
					else
					{
						// Helper-allowed quests store the party and hand the start over to the
						// helper selection panel.
						FindObjectOfType<QuestListPanel>().QuestData.SelectedUPartyCategoryViewModel
							= this.selectedUPartyCategoryViewModel;

						this.helperSelectPanel.Show(canLoop, isParticipation);
					}
				})
				.AddTo(autoDisposable);
		}

		/// <summary>
		/// On OK the chain first instantiates a BattlePreloadManager and waits for StartLoad, then
		/// calls StartTowerBattle, then waits for UpdateAtom on the main thread, and only then
		/// changes to the battle with the returned id. Each SelectMany waits for the previous step,
		/// so preloading finishes before the server call and user data is refreshed before the
		/// scene switch.
		/// </summary>
		private void SetTowerModels(bool canLoop, bool isParticipation, SenderTowerBattleModel senderTowerModel)
		{
			SenderTowerModel = senderTowerModel;

			SetPaymentDetailData();

			// The cast requires SceneContext to be a TowerSceneContext; the tower type decides the
			// ticket sprite and the stepper bounds.
			SetPaymentTicketsDetailPanel((senderTowerModel.SceneContext as TowerScene.TowerSceneContext).TowerType);

			// Without a rival id the ticket counter is hidden.
			if (!SenderTowerModel.StartTowerBattleModel.UTowerRivalId.HasValue)
			{
				paymentTickets.TicketsObj.SetActive(false);
			}

			okButton.OnClickAsObservableWithEffect(TimeSpan.FromMilliseconds(1000))
				.SelectMany(_ =>
				{
					TimeLogger.Start("TapBattleButtonToBattleInitialized");
					// Ancestors runs from the parent upward, so Last picks the outermost Canvas
					// and the preload overlay sits at the root canvas.
					var canvas = (gameObject.Ancestors().Select(go => go.GetComponent<Canvas>())).Where(c => c != null).Last();

					return Instantiate(battlePreloadManagerPrefab, canvas.transform).GetComponent<BattlePreloadManager>().StartLoad();
				})
				.SelectMany(_ =>
				{
					TimeLogger.Start("TapBattleButtonToBattleInitialized");
					// TicketsUsed is read with .Value, so it must hold a value by the time OK is
					// pressed.
					return QuestService.StartTowerBattle(
						SenderTowerModel.TowerId,
						SenderTowerModel.StartTowerBattleModel.UTowerRivalId,
						selectedUPartyCategoryViewModel.Id,
						SenderTowerModel.StartTowerBattleModel.TicketsUsed.Value,
						SenderTowerModel.MQuestId);
				})
				.SelectMany(response => GlobalDataManager.Instance.UpdateAtom().ObserveOnMainThread().Select(_ => response))
				.Subscribe(response =>
				{
					SceneChanger.Instance.ToBattle(new Otogi.Battle.BattleClient.SceneStartParameters()
					{
						BattleId = response.Value,
						IsParticipation = isParticipation,
						CanLoop = canLoop,
						SceneContext = senderTowerModel.SceneContext,
					}, new FadeTransition(FadeTransition.Control.Auto), true);
				})
				.AddTo(autoDisposable);
		}

		/// <summary>
		/// Same setup as Show without quest details or missions; despite its name, senderTowerModel
		/// carries the PVP model.
		/// </summary>
		public void ShowPVP(QuestViewModel questViewModel, bool canLoop, bool isParticipation, Action backButtonCallback = null, SenderPVPBattleModel senderTowerModel = null)
		{
			skillData = new SkillData();
			autoDisposable.Clear();

			questCell?.HideKey();

			if (this.uSpiritSlots == null)
			{
				this.uSpiritSlots = GlobalDataManager.Instance.USpirits.Value.ToList();
			}

			SetPartySelectButtonsAction(backButtonCallback);

			gameObject.SetActive(true);

			SetPVPModels(canLoop, isParticipation, senderTowerModel);
		}

		private void SetPVPModels(bool canLoop, bool isParticipation, SenderPVPBattleModel senderPVPModel)
		{
			SenderPVPModel = senderPVPModel;

			// Same preload, start, refresh and scene-change chain as SetTowerModels, using the PVP
			// start call.
			okButton.OnClickAsObservableWithEffect(TimeSpan.FromMilliseconds(1000))
				.SelectMany(_ =>
				{
					TimeLogger.Start("TapBattleButtonToBattleInitialized");
					var canvas = (gameObject.Ancestors().Select(go => go.GetComponent<Canvas>())).Where(c => c != null).Last();

					return Instantiate(battlePreloadManagerPrefab, canvas.transform).GetComponent<BattlePreloadManager>().StartLoad();
				})
				.SelectMany(_ =>
				{
					TimeLogger.Start("TapBattleButtonToBattleInitialized");
					// The chosen party id is recorded on Global.EventMng before the battle starts.
					Global.EventMng.pvpLastUPartyCategoryId = selectedUPartyCategoryViewModel.Id;
					return QuestService.StartPVPBattle(null, selectedUPartyCategoryViewModel.Id, null, null);
				})
				.SelectMany(response => GlobalDataManager.Instance.UpdateAtom().ObserveOnMainThread().Select(_ => response))
				.Subscribe(response =>
				{
					SceneChanger.Instance.ToBattle(new Otogi.Battle.BattleClient.SceneStartParameters()
					{
						BattleId = response.Value,
						IsParticipation = isParticipation,
						CanLoop = canLoop,
						SceneContext = senderPVPModel.SceneContext,
					}, new FadeTransition(FadeTransition.Control.Auto), true);
				})
				.AddTo(autoDisposable);
		}

		/// <summary>
		/// Also selects the starting party from the saved user preference.
		/// </summary>
		private void SetPartySelectButtonsAction(Action backButtonCallback)
		{
			GlobalDataManager.Instance.UpdateUserPreference()
					.Subscribe(response =>
					{
						// A missing preference falls back to party 0; int.Parse throws if the
						// stored text is not a number.
						string SelectedPartyIndex = response.SelectedPartyIndex == null ? "0" : response.SelectedPartyIndex;
						SetPartyData(int.Parse(SelectedPartyIndex));
					});

			for (int i = 0; i < partyButtons.Length;i++)
			{
				var data = partyButtons[i];

				// The loop variable is copied so that each button's closure keeps its own index
				// rather than the final value of i.
				int index = i;

				data.button.OnClickAsObservableWithEffect()
				  .Subscribe(_ =>
				  {
					  SetPartyData(index);
				  })
				  .AddTo(autoDisposable);
			}

			partyLeftButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					// Wraps around five parties: Left from 0 goes to 4, and Right from 4 goes back
					// to 0.
					currentPartyIndex--;
					if (0 > currentPartyIndex)
					{
						currentPartyIndex = 4;
					}
					SetPartyData(currentPartyIndex);
				})
				.AddTo(autoDisposable);

			partyRightButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					currentPartyIndex++;
					if (5 <= currentPartyIndex)
					{
						currentPartyIndex = 0;
					}
					SetPartyData(currentPartyIndex);
				})
				.AddTo(autoDisposable);

			// Party data is refreshed before the organization scene opens.
			organizationButton.OnClickAsObservableWithEffect()
				.SelectMany(_ =>
				{
					return GlobalDataManager.Instance.UpdateUPartys();
				})
				.Subscribe(_ =>
				{
					SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Organization, null, new FadeTransition(FadeTransition.Control.Auto));
				})
				.AddTo(autoDisposable);

			backButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					backButtonCallback?.Invoke();
					this.gameObject.SetActive(false);
				})
				.AddTo(autoDisposable);
		}

		/// <summary>
		/// With no missions every cell shows an empty mission; otherwise only the first min(cells,
		/// missions) cells are filled. For example, with three cells and two missions, cells 0 and
		/// 1 are filled and cell 2 keeps what it showed before.
		/// </summary>
		private void SetQuestMissions(QuestDetailsViewModel questDetailsViewModel)
		{
			if (!questDetailsViewModel.Missions.Any())
			{
				foreach (var cell in this.missionCells)
				{
					cell?.SetEmptyMission();
				}
			}
			else
			{
				for (int i = 0; i < missionCells.Length; i++)
				{
					if (i < questDetailsViewModel.Missions.Count)
					{
						missionCells[i]?.SetInfo(questDetailsViewModel.Missions[i]);
					}
				}
			}
		}

		/// <summary>
		/// Saves the index as the SelectedPartyIndex preference while fetching food and item stock;
		/// CombineLatest waits until all three calls have answered, then the whole panel is redrawn
		/// for that party.
		/// </summary>
		private void SetPartyData(int index)
		{
			currentPartyIndex = index;

			var upsertFoodAndItem = OtogiApiClientCreator.Instance.GetApiClient<UUsersClient>()
				.SetPreferenceAsync("SelectedPartyIndex", new ValueModel() { Value = currentPartyIndex.ToString() })
				.ToObservable();

			upsertFoodAndItem
				.CombineLatest(OtogiApiClientCreator.Instance.GetApiClient<UFoodsClient>().GetUFoodsAsync().ToObservable(),
							   OtogiApiClientCreator.Instance.GetApiClient<UItemsClient>().GetUItemsAsync(true).ToObservable(),
							   (a, foods, items) => new { a, foods = foods.Result, items = items.Result })
			.ObserveOnMainThread()
			.Subscribe(data =>
			{
				// index must be within the loaded party list.
				selectedUPartyCategoryViewModel = GlobalDataManager.Instance.UPartys.Value[index];

				// Sorting by Position is written back into the shared view model, so element 0 is
				// the leader for the Awake handler and for the leader skill below.
				selectedUPartyCategoryViewModel.UParties = selectedUPartyCategoryViewModel.UParties
				.OrderBy(up => up.Position).ToList();

				// Pushed only after selectedUPartyCategoryViewModel is set, since the Awake
				// handler reads it.
				uSpiritSlotsSubject.OnNext(this.uSpiritSlots);

				for (int i = 0; i < this.memberImages.Length; i++)
				{
					if (i < selectedUPartyCategoryViewModel.UParties.Count)
					{
						var UMonsters = selectedUPartyCategoryViewModel.UParties[i].UMonster;

						memberImages[i].SetItem(ItemType.Monster, UMonsters.MMonsterId);
						memberImages[i].GetComponent<Image>().enabled = true;
					}
					else
					{
						memberImages[i].Clear();
						memberImages[i].GetComponent<Image>().enabled = false;
					}
				}

				var itemModels = new EquippedItemViewModel[] { selectedUPartyCategoryViewModel.EquippedItem1, selectedUPartyCategoryViewModel.EquippedItem2, selectedUPartyCategoryViewModel.EquippedItem3, selectedUPartyCategoryViewModel.EquippedItem4 };

				for (int i = 0; i < this.itemButtons.Length; i++)
				{
					var itemIcon = this.itemButtons[i].GetComponent<ItemIcon>();

					itemIcon.GetComponent<Image>().enabled = true;

					// Stock is refreshed from the live item list; an equipped item the user no
					// longer owns gets stock 0.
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
						this.itemButtons[i].GetComponent<Image>().sprite = none;
					}

					// The previous party's listener is removed before a new one is added, so
					// repeated switches do not stack handlers; the handler reads the selected
					// party when clicked.
					this.itemButtons[i].onClick.RemoveAllListeners();
					this.itemButtons[i].OnClickAsObservableWithEffect()
						.Subscribe(_ =>
						{
							this.battleItemSelectPanel.Show(selectedUPartyCategoryViewModel, UpdateFoodAndItem);
						})
						.AddTo(this);
				}

				var foodModels = selectedUPartyCategoryViewModel.EquippedFood;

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

				var foodItemIcon = this.foodButton.GetComponent<ItemIcon>();
				// The food button is reset to the placeholder first and given an icon only when
				// food is equipped.
				this.foodButton.GetComponent<Image>().sprite = none;

				if (foodModels != null)
				{
					foodItemIcon.SetItem(ItemType.Food, selectedUPartyCategoryViewModel.EquippedFood.MFoodId);
				}

				this.foodButton.onClick.RemoveAllListeners();
				this.foodButton.OnClickAsObservableWithEffect()
					.Subscribe(_ =>
					{
						this.battleItemSelectPanel.Show(selectedUPartyCategoryViewModel, UpdateFoodAndItem);
					})
					.AddTo(this);

				// UParties[0] is the leader after the sort, so the party needs at least one
				// member.
				var leaderMonster = selectedUPartyCategoryViewModel.UParties[0].UMonster;
				var lm = MasterDataManager.Instance.MMonsters.GetDataById(leaderMonster.MMonsterId);
				var leaderSkill = MasterDataManager.Instance.MSkills.GetDataById(lm.MLeaderSkillId);
				this.leaderSkillNameLabel.text = leaderSkill.Name;
				this.leaderSkillDescriptionLabel.text = leaderSkill.Description;

				// Kept so InitializedSkillTabsDataText can fill tab 0 once SetSpirit's response
				// arrives.
				skillData.LeaderSkill = leaderSkill;

				SetSpirit(selectedUPartyCategoryViewModel.UParties);

				// Shown one-based, e.g. index 2 becomes "第3PT".
				partyNumber.text = string.Format("第{0}PT", currentPartyIndex + 1);
				if (prevPartyButton != null)
				{
					prevPartyButton.img.sprite = prevPartyButton.off;
				}
				prevPartyButton = partyButtons[currentPartyIndex];
				partyButtons[currentPartyIndex].img.sprite = partyButtons[currentPartyIndex].on;
			})
			.AddTo(autoDisposable);
		}

		/// <summary>
		/// Called back by battleItemSelectPanel with its chosen items and food. All four item
		/// models are created first so GetEquippedItemViewModel never returns null inside the loop;
		/// then each slot either takes the chosen item or, when the choice is null or has zero
		/// stock, shows the placeholder and sets its slot back to null. items must have at least
		/// itemButtons.Length entries.
		/// </summary>
		private void UpdateFoodAndItem(BattleItemSelectPanel.BattleBringItem[] items, BattleItemSelectPanel.BattleBringItem food)
		{
			if (this.selectedUPartyCategoryViewModel.EquippedItem1 == null)
			{
				this.selectedUPartyCategoryViewModel.EquippedItem1 = new EquippedItemViewModel();
			}
			if (this.selectedUPartyCategoryViewModel.EquippedItem2 == null)
			{
				this.selectedUPartyCategoryViewModel.EquippedItem2 = new EquippedItemViewModel();
			}
			if (this.selectedUPartyCategoryViewModel.EquippedItem3 == null)
			{
				this.selectedUPartyCategoryViewModel.EquippedItem3 = new EquippedItemViewModel();
			}
			if (this.selectedUPartyCategoryViewModel.EquippedItem4 == null)
			{
				this.selectedUPartyCategoryViewModel.EquippedItem4 = new EquippedItemViewModel();
			}

			// For example, when items[1] has Stock 0, button 1 shows none and EquippedItem2
			// becomes null.
			for (int i = 0; i < this.itemButtons.Length; i++)
			{
				if (items[i] != null && items[i].Stock != 0)
				{
					this.itemButtons[i].GetComponent<ItemIcon>().SetItem(ItemType.Item, items[i].Id);
					this.itemButtons[i].GetComponent<Image>().enabled = true;

					this.GetEquippedItemViewModel(i).MItemId = items[i].Id;
					this.GetEquippedItemViewModel(i).UItemId = items[i].UId;
					this.GetEquippedItemViewModel(i).Stock = items[i].Stock;
				}
				else
				{
					Debug.Log(i);
					this.itemButtons[i].GetComponent<Image>().sprite = none;
					this.itemButtons[i].GetComponent<Image>().enabled = true;
					switch (i)
					{
						case 0:
							this.selectedUPartyCategoryViewModel.EquippedItem1 = null;
							break;
						case 1:
							this.selectedUPartyCategoryViewModel.EquippedItem2 = null;
							break;
						case 2:
							this.selectedUPartyCategoryViewModel.EquippedItem3 = null;
							break;
						case 3:
							this.selectedUPartyCategoryViewModel.EquippedItem4 = null;
							break;
						default:
							break;
					}
				}
			}

			// Food follows the same rule: an equipped food model is created if missing, and a null
			// or zero-stock choice clears it.
			if (food != null && food.Stock != 0)
			{
				this.foodButton.GetComponent<Image>().enabled = true;
				this.foodButton.GetComponent<ItemIcon>().SetItem(ItemType.Food, food.Id);

				if (this.selectedUPartyCategoryViewModel.EquippedFood == null)
				{
					this.selectedUPartyCategoryViewModel.EquippedFood = new EquippedFoodViewModel();
				}
				this.selectedUPartyCategoryViewModel.EquippedFood.MFoodId = food.Id;
				this.selectedUPartyCategoryViewModel.EquippedFood.UFoodId = food.UId;
				this.selectedUPartyCategoryViewModel.EquippedFood.Stock = food.Stock;
			}
			else
			{
				this.foodButton.GetComponent<Image>().sprite = this.none;
				this.selectedUPartyCategoryViewModel.EquippedFood = null;
			}
		}

		/// <summary>
		/// Maps slot 0 to 3 onto EquippedItem1 to EquippedItem4; any other value gives null.
		/// </summary>
		private EquippedItemViewModel GetEquippedItemViewModel(int order)
		{
			switch (order)
			{
				case 0:
					return this.selectedUPartyCategoryViewModel.EquippedItem1;
				case 1:
					return this.selectedUPartyCategoryViewModel.EquippedItem2;
				case 2:
					return this.selectedUPartyCategoryViewModel.EquippedItem3;
				case 3:
					return this.selectedUPartyCategoryViewModel.EquippedItem4;

				default:
					return null;
			}
		}

		/// <summary>
		/// Computes ConsumptionTicketMax, the most tickets one run may spend at 100 points each,
		/// then wires the stepper buttons, which wrap or clamp TicketsUsed against it and against
		/// CurrentTicket. It stays -1 if the current level is not found in Levels.
		/// </summary>
		private void SetPaymentTicketsDetailPanel(TowerScene.TowerTypes towerType)
		{
			if (towerType.Equals(TowerScene.TowerTypes.CosmosTower))
				this.paymentTickets.ChangeTicketSprite();

			int ConsumptionTicketMax = -1;

			if (this.towerData.LimitBreakLevel == 0)
			{
				for (int i = 0; i < this.towerData.Levels.Count; i++)
				{
					if (this.towerData.CurrentLevel == this.towerData.Levels[i].Level)
					{
						int NextFloorIndex = 0;

						// Rounds up to the last index of the current group of ten, e.g. i = 13
						// gives 13 + (9 - 3) = 19; if that level's ExitTowerPointsQuantity is 2000
						// and CurrentPoints is 450, the max is 1550 / 100 = 15 with integer
						// division.
						NextFloorIndex = i + (9 - (i % 10));

						ConsumptionTicketMax =
							(this.towerData.Levels[NextFloorIndex].ExitTowerPointsQuantity - this.towerData.CurrentPoints) / 100;
						break;
					}
				}
			}
			else
			{
				// After a limit break the second-to-last level's exit points are used instead.
				ConsumptionTicketMax =
							(this.towerData.Levels[this.towerData.Levels.Count - 2].ExitTowerPointsQuantity - this.towerData.CurrentPoints) / 100;
			}
			//20個を超える値は制限持ちを超えて調整されたときのため、最大値ならターン数最大に修正
			if (ConsumptionTicketMax > 19)
				ConsumptionTicketMax = this.towerData.CurrentTickets;

			// Increments and wraps to 1 when it passes the max or CurrentTicket, e.g. with max 15
			// and CurrentTicket 10, pressing at 10 gives 11, which wraps to 1.
			this.paymentTickets.plusButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					this.SenderTowerModel.StartTowerBattleModel.TicketsUsed++;

					if (this.SenderTowerModel.StartTowerBattleModel.TicketsUsed
						> ConsumptionTicketMax || (this.SenderTowerModel.StartTowerBattleModel.TicketsUsed > this.SenderTowerModel.CurrentTicket))
						this.SenderTowerModel.StartTowerBattleModel.TicketsUsed = 1;

					this.SetPaymentDetailData();
				})
				.AddTo(autoDisposable);

			// Decrements and wraps below 1 to the max, then clamps to CurrentTicket when that is
			// under 19, e.g. with max 15 and CurrentTicket 10, pressing at 1 gives 0, then 15,
			// then 10.
			this.paymentTickets.minusButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					this.SenderTowerModel.StartTowerBattleModel.TicketsUsed--;

					if (this.SenderTowerModel.StartTowerBattleModel.TicketsUsed < 1)
						this.SenderTowerModel.StartTowerBattleModel.TicketsUsed = ConsumptionTicketMax;

					if (this.SenderTowerModel.StartTowerBattleModel.TicketsUsed >= this.SenderTowerModel.CurrentTicket
						&& this.SenderTowerModel.CurrentTicket < 19)
						this.SenderTowerModel.StartTowerBattleModel.TicketsUsed = this.SenderTowerModel.CurrentTicket;

					this.SetPaymentDetailData();
				})
				.AddTo(autoDisposable);

			// Jumps to the max, capped at CurrentTicket.
			this.paymentTickets.maxButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					this.SenderTowerModel.StartTowerBattleModel.TicketsUsed = ConsumptionTicketMax;

					if (this.SenderTowerModel.StartTowerBattleModel.TicketsUsed >= this.SenderTowerModel.CurrentTicket)
						this.SenderTowerModel.StartTowerBattleModel.TicketsUsed = this.SenderTowerModel.CurrentTicket;

					this.SetPaymentDetailData();
				})
				.AddTo(autoDisposable);

			this.paymentTickets.minButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					this.SenderTowerModel.StartTowerBattleModel.TicketsUsed = 1;

					this.SetPaymentDetailData();
				})
				.AddTo(autoDisposable);
		}

		/// <summary>
		/// Points are TicketsUsed times 100, e.g. 3 tickets show "300P" and "3".
		/// </summary>
		private void SetPaymentDetailData()
		{
			this.paymentTickets.getPoints.text =
							string.Format("{0}P",
							this.SenderTowerModel.StartTowerBattleModel.TicketsUsed * 100);

			this.paymentTickets.tickets.text = this.SenderTowerModel.StartTowerBattleModel.TicketsUsed.ToString();
		}

		/// <summary>
		/// Fetches spirit slots from the server again, takes the leader by Position == 1, finds the
		/// slot matching the leader's attribute, and fills tab 1 with the passive skill and tabs 2
		/// to 4 with the spirit's skills, hiding a tab whose skill id is null. It then fills tab 0
		/// and wires the tabs.
		/// </summary>
		private void SetSpirit(List<UPartyViewModel> uPartys)
		{
			OtogiApiClientCreator.Instance.GetApiClient<USpiritSlotsClient>().GetUSpiritSlotsAsync().ToObservable()
				.ObserveOnMainThread()
				.Subscribe(response =>
				{
					var master = MasterDataManager.Instance;
					var leaderUParty = uPartys.First(up => up.Position == 1);
					var leaderMonster = leaderUParty.UMonster;
					var leaderMMonster = master.MMonsters[leaderMonster.MMonsterId];
					var leaderAttri = leaderMMonster.Attribute;
					var uSpiritSlot = response.Result.FirstOrDefault(r => r.Attribute == leaderAttri);
					var uSpirit = uSpiritSlot.USpirit;
					var mSpirit = master.MSpirits.FirstOrDefault(msp => msp.Id == uSpirit.MSpiritId);
					var mSkill = master.MSkills.FirstOrDefault(msk => msk.Id == master.MSpirits.FirstOrDefault(msp => msp.Id == uSpirit.MSpiritId)?.MPassiveSkillId);

					if (mSkill != null)
					{
						skillTabs[1].SetSkillText(mSkill.Name, mSkill.Description);
					}

					skillTabs[2].SetActive(mSpirit.MSkillId1 != null);
					if (mSpirit.MSkillId1 != null)
					{
						var mSkill1 = master.MSkills.FirstOrDefault(msk => msk.Id == mSpirit.MSkillId1);
						skillTabs[2].SetSkillText(mSkill1.Name, mSkill1.Description);
					}
					skillTabs[3].SetActive(mSpirit.MSkillId2 != null);
					if (mSpirit.MSkillId2 != null)
					{
						var mSkill2 = master.MSkills.FirstOrDefault(msk => msk.Id == mSpirit.MSkillId2);
						skillTabs[3].SetSkillText(mSkill2.Name, mSkill2.Description);
					}
					skillTabs[4].SetActive(mSpirit.MSkillId3 != null);
					if (mSpirit.MSkillId3 != null)
					{
						var mSkill3 = master.MSkills.FirstOrDefault(msk => msk.Id == mSpirit.MSkillId3);
						skillTabs[4].SetSkillText(mSkill3.Name, mSkill3.Description);
					}

					// Tab 0 is filled here, after SetPartyData has already stored the leader skill
					// earlier in its own handler.
					InitializedSkillTabsDataText();

					InitializedSkillTabs();
				});
		}

		private void InitializedSkillTabsDataText()
		{
			this.skillTabs[0].SetSkillText(this.skillData.LeaderSkill.Name, this.skillData.LeaderSkill.Description);
		}
		/// <summary>
		/// Makes the tabs act like a radio group: turning one on turns the others off, disables it
		/// so it cannot be unset by tapping, and shows its text; turning one off re-enables it and
		/// hides its text. Selecting the first tab at the end runs this handler and shows the
		/// leader skill.
		/// </summary>
		private void InitializedSkillTabs()
		{
			for (int skillTabIndex = 0; skillTabIndex < skillTabs.Length; skillTabIndex++)
			{
				int index = skillTabIndex;
				var data = skillTabs[index];
				data.OnTabActionAsObservable()
					.Subscribe(isOn =>
					{
						if (!isOn)
						{
							data.SetTabEnabled(true);
							data.CloseSkillText();
							return;
						}

						for (int i = 0; i < skillTabs.Length; i++)
						{
							if (i != index)
							{
								skillTabs[i].SetTabActive(false);
							}
						}

						data.SetTabEnabled(false);
						data.DrawSkillText();
					});
			}

			skillTabs.First().SetTabActive(true);
		}

		/// <summary>
		/// Holds the leader skill between SetPartyData and the filling of tab 0.
		/// </summary>
		public class SkillData
		{
			public MSkill LeaderSkill;
		}

		/// <summary>
		/// Wraps one Toggle with its skill name and description: SetActive hides the whole tab,
		/// SetTabEnabled blocks input and hides its background image, and Draw or Close shows or
		/// hides the text.
		/// </summary>
		[Serializable]
		public class SkillTabData
		{
			[SerializeField] private Toggle tab;
			[SerializeField] private Text skillName;
			[SerializeField] private Text skillDescription;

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

			public void DrawSkillText()
			{
				skillName.enabled = true;
				skillDescription.enabled = true;
			}

			public void CloseSkillText()
			{
				skillName.enabled = false;
				skillDescription.enabled = false;
			}
		}

		/// <summary>
		/// A party button with the Image whose sprite SetPartyData switches between on and off.
		/// </summary>
		[Serializable]
		public class PartySelectDara
		{
			public Button button;
			public Image img;
			public Sprite on;
			public Sprite off;
		}
	}
}
