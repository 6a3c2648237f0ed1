/*
 * Drives a dungeon quest panel. Show loads the quest details from the server, fills the quest cell
 * and mission rows, wires the buttons and tabs, and only then activates the panel. At the same
 * time, SetPartyData waits for a preference write plus the user's foods and items. It then reads
 * party category 6, marks restricted members, blocks Go if any are restricted, and shows the
 * equipped items and food. Next it pushes the cached spirit slots through uSpiritSlotsSubject and
 * calls SetSpirit, which fills the skill tabs. Go checks the play conditions, starts the quest
 * with party 6 and moves to the battle scene, while item picks come back through
 * UpdateFoodAndItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using UnityEngine.UI;
using Otogi;
using Otogi.ApiClients;
using static Constant;
using Otogi.Battle;
using BattleClient = Otogi.Battle.BattleClient;
using Otogi.Models;
using UnityConstants;

/// <summary>
/// クエストパネルのクラス
/// </summary>
public class DungeonQuestPanel : MonoBehaviour
{
	/// <summary>
	/// Hides the panel; SetButton takes only the first click of each subscription it makes.
	/// </summary>
	[SerializeField]
	private Button backButton = default(Button);
	[SerializeField]
	private Button goButton = default(Button);

	/// <summary>
	/// Filled in the order of UParties sorted by Position, so index 0 is the leader; slots past the
	/// party size are cleared and hidden.
	/// </summary>
	[Header("Party")]
	[SerializeField]
	private ItemIcon[] partyIcon = default(ItemIcon[]);
	/// <summary>
	/// Index-aligned with partyIcon; this class only ever switches these overlays on.
	/// </summary>
	[SerializeField]
	private GameObject[] partyIconRestrictedOverlay = default(GameObject[]);
	[SerializeField]
	private ItemIcon spiritIcon = default(ItemIcon);

	/// <summary>
	/// Index 0 holds the leader skill, 1 the spirit's passive skill, and 2 to 4 the spirit's
	/// optional skills; InitializedSkillTabs makes them behave as a one-selected-at-a-time group.
	/// </summary>
	[SerializeField]
	private SkillTabData[] skillTabs = default(SkillTabData[]);

	[SerializeField]
	private Button organizationButton = default(Button);
	[SerializeField]
	private Text restrictedCaution = default(Text);

	/// <summary>
	/// Mapped by index to EquippedItem1..4 through a four-element array, so no more than four
	/// buttons may be assigned.
	/// </summary>
	[Header("Item & Food")]
	[SerializeField]
	private Button[] battleItemButton = default(Button[]);
	[SerializeField]
	private Button battleFoodButton = default(Button);
	[SerializeField]
	private BattleItemSelectPanel battleItemSelectPanel = default(BattleItemSelectPanel);
	
	[Header("Sprite")]
	[SerializeField]
	private Sprite noneImage = default(Sprite);

	[Header("Quest")]
	[SerializeField]
	private QuestListCell questCell = default(QuestListCell);
	/// <summary>
	/// Index 0 is the quest information tab and index 1 the monster ranking tab.
	/// </summary>
	[SerializeField]
	private QuestTabData[] questTabs = default(QuestTabData[]);
	/// <summary>
	/// Shown instead of the ranking cells when the ranking comes back empty.
	/// </summary>
	[SerializeField]
	private GameObject measurePanel = default(GameObject);

	[Header("Mission")]
	[SerializeField]
	private DungeonMissionObject[] dungeonMissionObject = default(DungeonMissionObject[]);

	[Header("CharacterRate")]
	[SerializeField]
	private DungeonMonsterRankingCell[] dungeonMonsterRankingCells = default(DungeonMonsterRankingCell[]);

	/// <summary>
	/// Null until the SetPartyData callback assigns party category 6; the spirit subscriber, item
	/// buttons and UpdateFoodAndItem all read it.
	/// </summary>
	private UPartyCategoryViewModel selectedUPartyCategoryViewModel = default(UPartyCategoryViewModel);
	/// <summary>
	/// Loaded from global data on the first Show and reused on later calls.
	/// </summary>
	private List<USpiritSlotViewModel> uSpiritSlots = default(List<USpiritSlotViewModel>);
	/// <summary>
	/// Kept so InitializedSkillTabsDataText can rewrite tab 0 after SetSpirit finishes.
	/// </summary>
	private MSkill leaderSkillData = default(MSkill);
	/// <summary>
	/// SetPartyData emits on this subject; its subscriber, added in Show, updates the spirit icon.
	/// </summary>
	private Subject<List<USpiritSlotViewModel>> uSpiritSlotsSubject = new Subject<List<USpiritSlotViewModel>>();
	/// <summary>
	/// Clearing it in Show disposes the party load and the organization and Go subscriptions made
	/// by the previous Show.
	/// </summary>
	private CompositeDisposable autoDispose = new CompositeDisposable();
	private DungeonQuestViewModel questData;

	private void Awake()
	{
	}

	/// <summary>
	/// Show the specified questData and restrictedMonsterIds.
	/// </summary>
	/// <param name="questData">Quest data.</param>
	/// <param name="restrictedMonsterIds">Restricted monster identifiers.</param>
	public void Show(DungeonQuestViewModel questData, List<int> restrictedMonsterIds, int locationId, int dungeonEventId)
	{
		// UPartyが変更された時のコールバック
		uSpiritSlotsSubject.Subscribe(list =>
		{
			// Reads the first party member as the leader, which relies on SetPartyData sorting
			// UParties by Position before it emits on the subject.
			var leaderUPartyViewModelAttribute = MasterDataManager.Instance.MMonsters[selectedUPartyCategoryViewModel.UParties.First().UMonster.MMonsterId].Attribute;

			// First throws if no spirit slot has the leader's attribute.
			var leaderSkill = list.Where(sl => sl.Attribute == leaderUPartyViewModelAttribute).Select(sl => sl.USpirit.MSpiritId).First();

			var data = MasterDataManager.Instance.MSpirits[leaderSkill];

			// 先駆スキルのアイコン
			spiritIcon.SetItem(ItemType.Monster, data.RootMSpiritId);
			spiritIcon.GetComponent<Image>().enabled = true;
		});

		// Stored before the buttons are wired, because the Go and ranking handlers read
		// questData.Id when clicked.
		this.questData = questData;
		autoDispose.Clear();

		// クエスト情報
		questTabs[0].Show();
		questTabs[1].Hide();

		// 霊器
		if (uSpiritSlots == null)
		{
			// Only the first Show fills the cache; later calls keep the existing list.
			uSpiritSlots = GlobalDataManager.Instance.USpirits.Value.ToList();
		}

		// パーティ情報 (六番目の編成は常にダンジョン用)
		SetPartyData(6, restrictedMonsterIds);
		// The panel stays inactive until this request returns, so missions and buttons are set
		// before it is visible.
		OtogiApiClientCreator.Instance
			.GetApiClient<QuestClient>()
			.GetQuestDetailsAsync(questData.Id)
			.ToObservable()
			.ObserveOnMainThread()
			.Subscribe(response =>
		{
			var resultQuestDetailsViewModel = response.Result;
			// クエストパネルのデータ
			questCell.SetInfo(resultQuestDetailsViewModel, resultQuestDetailsViewModel.Type, false);

			SetQuestMission(resultQuestDetailsViewModel);
			SetButton(resultQuestDetailsViewModel, locationId, restrictedMonsterIds, dungeonEventId);
			gameObject.SetActive(true);
		});
		
	}

	private void SetButton(QuestDetailsViewModel questDetailsViewModel, int locationId, List<int> restrictedMonsterIds, int dungeonEventId)
	{
		// 戻るボタン
		backButton.OnClickAsObservableWithEffect()
			.Take(1)
			.Subscribe(_ => {
				gameObject.SetActive(false);
			})
			.AddTo(this);
		// 編成ボタン
		organizationButton.OnClickAsObservableWithEffect()
			.Subscribe(_ =>
			{
				// Opens the dungeon organization scene, where the party shown here can be edited.
				SceneChanger.Instance.Next(UnitySceneNames.OrganizationDungeon, null, new FadeTransition(FadeTransition.Control.Auto), true);
			})
			.AddTo(autoDispose);
		// Goボタン
		goButton.OnClickAsObservableWithEffect()
			.Subscribe(_ => {
				// Play conditions are checked on the server for each click.
				OtogiApiClientCreator.Instance
						   .GetApiClient<QuestClient>()
							.GetCanPlayAsync(questData.Id, false)
							.ToObservable()
							.ObserveOnMainThread()
							.Subscribe(questFlag =>
							{
								// 挑戦回数なしの場合
								FailedReasons responseFlag = questFlag.Result.FailedConditions;
								// Only the dungeon-point flag stops here; other failed flags fall
								// through to StartQuest.
								if (responseFlag.HasFlag(FailedReasons.NotEnoughDungeonPoints))
								{
									Dialog.Show<OKDialog>(new OKDialog.Arguments("DP不足\n無法前往關卡。"));
									return;
								}

								// クエストを開始するAPIを呼ぶ
								var uparty = GlobalDataManager.Instance.UPartys.Value[6]; // ここも6固定でよい
								QuestService.StartQuest(locationId, questData.Id, uparty.Id)
									.Subscribe(response =>
									{
										// The adventure step before battle uses BeforeMSceneId
										// from the global quest details.
										SceneChanger.Instance.ToAdventure(
											GlobalDataManager.Instance.QuestDetailsViewModel.Value.BeforeMSceneId,
											UnitySceneNames.Battle, new BattleClient.SceneStartParameters
										{
											BattleId = response.BattleId.Value,
											LocationId = locationId,
											QuestId = questData.Id,
											PartyCategoryId = uparty.Id,
											HelperId = null,
											IsParticipation = false,
											CanLoop = false,
											NextScene = UnitySceneNames.Battle
										}, true);
									});
							})
							.AddTo(this);
			})
			.AddTo(autoDispose);

		// tab action...
		questTabs[0].OnTabActionAsObservable().Subscribe(isOn =>
		{
			// Only reacts to being switched on; the switch-off of the other tab comes from Hide
			// clearing its toggle.
			if (isOn)
			{
				questTabs[0].Show();
				questTabs[1].Hide();
			}
		});
		// tab action...
		questTabs[1].OnTabActionAsObservable().Subscribe(isOn =>
		{
			if (isOn)
			{
				// The ranking is fetched each time the tab is selected, and the tabs switch only
				// after the response arrives.
				OtogiApiClientCreator.Instance
					.GetApiClient<DungeonClient>()
					.GetMonsterRankingsAsync(questData.Id)
					.ToObservable()
					.ObserveOnMainThread()
					.Subscribe(response =>
					{
						questTabs[1].Show();
						questTabs[0].Hide();
						SetMonsterRanking(response.Result);
					});
			}
		});
	}

	/// <summary>
	/// Example: with three mission rows and one mission, row 0 gets SetInfo and rows 1 and 2 are
	/// shown empty.
	/// </summary>
	private void SetQuestMission(QuestDetailsViewModel questDetailsViewModel)
	{
		// MissionClear 0/3
		if (!questDetailsViewModel.Missions.Any())
		{
			foreach (var quest in dungeonMissionObject)
			{
				// The null-conditional call skips unassigned rows.
				quest?.SetEmptyMission();
			}
		}
		else
		{
			for (int i = 0; i < dungeonMissionObject.Length; i++)
			{
				if (i < questDetailsViewModel.Missions.Count)
				{
					dungeonMissionObject[i]?.SetInfo(questDetailsViewModel.Missions[i]);
				}
				else
				{
					dungeonMissionObject[i]?.SetEmptyMission();
				}
			}
		}
	}

	private void SetMonsterRanking(DungeonMonsterRankingViewModel[] rankingData)
	{
		var data = rankingData;
		// An empty ranking shows the measure panel and leaves the cells untouched.
		if (data.Count() != 0)
		{
			for (int i = 0; i < data.Length; i++)
			{
				// Cells beyond data.Length keep whatever state they had before.
				measurePanel.SetActive(false);
				dungeonMonsterRankingCells[i].gameObject.SetActive(true);
				var monster = MasterDataManager.Instance.MMonsters.GetDataById(data[i].RootMMonsterId);
				dungeonMonsterRankingCells[i].icon.SetItem(ItemType.Monster, data[i].RootMMonsterId);
				// The rank comes from array order: entry 0 shows "1".
				dungeonMonsterRankingCells[i].rank.text = (i + 1).ToString();
				dungeonMonsterRankingCells[i].name.text = monster.Name;
				// The "#.#" format gives one decimal with no forced leading zero, so 12.34 shows
				// as "12.3" and 0.5 as ".5".
				dungeonMonsterRankingCells[i].rate.text = String.Format("{0:#.#}", data[i].UsePercent);
			}
		}
		else
		{
			measurePanel.SetActive(true);
		}
	}

	/// <summary>
	/// パーティ一覧の設定をします
	/// </summary>
	/// <param name="index">パーティ番号</param>
	private void SetPartyData(int index, List<int> restrictedMonsterIds)
	{
		// クエストのパーティは常に6番目を選択するようにAPIにリクエスト
		var request = OtogiApiClientCreator.Instance
						  .GetApiClient<UUsersClient>()
						  .SetPreferenceAsync("SelectedPartyIndex", new ValueModel { Value = "0" })
						  .ToObservable(); // 未使用なので値を変えておく

		// CombineLatest waits until all three single-value requests have answered, so the callback
		// runs once per SetPartyData call; the preference result itself is discarded.
		Observable.CombineLatest(
			request,
			OtogiApiClientCreator.Instance.GetApiClient<UFoodsClient>().GetUFoodsAsync().ToObservable(),
			OtogiApiClientCreator.Instance.GetApiClient<UItemsClient>().GetUItemsAsync(true).ToObservable(),
			(a, foods, items) => new
			{
				_ = a,
				foods = foods.Result,
				items = items.Result
			})
			.ObserveOnMainThread() // UI操作などで必要になるのでメインスレッドにしておく
			.Subscribe(data =>
			{
				// 使用するパーティのカテゴリを選択
				selectedUPartyCategoryViewModel = GlobalDataManager.Instance.UPartys.Value[index];
				// Sorting by Position puts the leader at index 0, which the leader-skill lookup
				// and the spirit subscriber depend on.
				selectedUPartyCategoryViewModel.UParties = selectedUPartyCategoryViewModel.UParties.OrderBy(up => up.Position).ToList(); // 先頭にリーダーがいるようにする
				// 霊器の初期データを発行
				uSpiritSlotsSubject.OnNext(uSpiritSlots);

				// パーティ一覧
				bool isRestricted = false;
				for (int i = 0; i < partyIcon.Length; i++)
				{
					if (i < selectedUPartyCategoryViewModel.UParties.Count)
					{
						var monsterData = selectedUPartyCategoryViewModel.UParties[i].UMonster;
						partyIcon[i].SetItem(ItemType.Monster, monsterData.MMonsterId);
						partyIcon[i].GetComponent<Image>().enabled = true;

						// The match is made on the root monster id, so any form that shares a
						// restricted root is also flagged.
						if (restrictedMonsterIds.Contains(MasterDataManager.Instance.MMonsters[monsterData.MMonsterId].RootMonsterId))
						{
							partyIconRestrictedOverlay[i].SetActive(true);
							isRestricted = true;
						}
					}
					else
					{
						partyIcon[i].Clear();
						partyIcon[i].GetComponent<Image>().enabled = false;
					}
				}
				// One restricted member is enough to disable Go and show the caution text.
				if(isRestricted)
				{
					restrictedCaution.gameObject.SetActive(true);
					restrictedCaution.text = "※疲勞狀態的角色無法出擊";
					goButton.interactable = false;
				}
				else
				{
					restrictedCaution.gameObject.SetActive(false);
					goButton.interactable = true;
				}

				// アイテムと食事
				var itemModels = new EquippedItemViewModel[] { 
					selectedUPartyCategoryViewModel.EquippedItem1,
					selectedUPartyCategoryViewModel.EquippedItem2,
					selectedUPartyCategoryViewModel.EquippedItem3,
					selectedUPartyCategoryViewModel.EquippedItem4
				};
				for (int i = 0; i < battleItemButton.Length; i++)
				{
					var itemButton = battleItemButton[i].GetComponent<ItemIcon>();

					#region アイテムID取得 (仮)
					// Stock is refreshed from the fetched user items; an equipped item the user no
					// longer holds gets stock 0.
					battleItemButton[i].GetComponent<Image>().GetComponent<Image>().enabled = true;
					if (itemModels[i] != null)
					{
						var items = data.items.Where(x => x.MItemId == itemModels[i].MItemId).FirstOrDefault();
						if (items != null)
						{
							itemModels[i].Stock = items.Stock;
						}
						else
						{
							itemModels[i].Stock = 0;
						}
					}
					#endregion

					var model = itemModels[i];
					if (model != null)
					{
						itemButton.SetItem(ItemType.Item, itemModels[i].MItemId);
					}
					else
					{
						// An empty slot shows noneImage instead of an item icon.
						battleItemButton[i].GetComponent<Image>().sprite = noneImage;
					}
					// Clears the old listeners before subscribing, so repeated party loads leave
					// only one click handler on each button.
					battleItemButton[i].onClick.RemoveAllListeners();
					battleItemButton[i].OnClickAsObservableWithEffect()
						.Subscribe(_ => {
							// アイテムセレクトパネルを開く
							battleItemSelectPanel.Show(selectedUPartyCategoryViewModel, UpdateFoodAndItem);
						})
						.AddTo(this);
				}
				// Food gets the same stock refresh as the items: a match copies its stock, and no
				// match sets stock to 0.
				var food = selectedUPartyCategoryViewModel.EquippedFood;
				#region フードID取得 (仮)
				if (food != null)
				{
					var foods = data.foods.Where(x => x.MFoodId == food.MFoodId).FirstOrDefault();
					if (foods != null)
					{
						food.Stock = foods.Stock;
					}
					else
					{
						food.Stock = 0;
					}
				}
				#endregion

				var foodIcon = battleFoodButton.GetComponent<ItemIcon>();
				// The sprite is reset first, so the slot falls back to noneImage when no food is
				// equipped.
				battleFoodButton.GetComponent<Image>().sprite = noneImage;
				if (food != null)
				{
					foodIcon.SetItem(ItemType.Food, selectedUPartyCategoryViewModel.EquippedFood.MFoodId);
				}
				battleFoodButton.onClick.RemoveAllListeners();
				battleFoodButton.OnClickAsObservableWithEffect()
					.Subscribe(_ => {
						// アイテムセレクトパネルを開く
						battleItemSelectPanel.Show(selectedUPartyCategoryViewModel, UpdateFoodAndItem);
					})
					.AddTo(this);

				// リーダースキルのデータ収集用
				var uPartyMonster = selectedUPartyCategoryViewModel.UParties[0].UMonster;
				// The leader skill comes from the master monster of the sorted leader; its skill
				// data is cached for InitializedSkillTabsDataText.
				var leaderMonsterData = MasterDataManager.Instance.MMonsters.GetDataById(uPartyMonster.MMonsterId);
				var skillData = MasterDataManager.Instance.MSkills.GetDataById(leaderMonsterData.MLeaderSkillId);
				skillTabs[0].SetSkillText(skillData.Name, skillData.Description);
				leaderSkillData = skillData;
				// 先駆スキル
				SetSpirit(selectedUPartyCategoryViewModel.UParties);
			})
			.AddTo(autoDispose);
	}

	/// <summary>
	/// 食事とアイテムを更新
	/// </summary>
	private void UpdateFoodAndItem(BattleItemSelectPanel.BattleBringItem[] items, BattleItemSelectPanel.BattleBringItem food)
	{
		// 初めに用意しておく
		if (selectedUPartyCategoryViewModel.EquippedItem1 == null)
		{
			// All four slots are created first so GetEquippedItemViewModel returns a writable
			// object; slots left empty by the picker are set back to null below.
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
		// アイテム
		for (int i = 0; i < battleItemButton.Length; i++)
		{
			// items must have at least as many entries as battleItemButton; an entry with stock 0
			// counts as an empty slot.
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
				// Maps the button index to its equipped slot; indexes above 3 change nothing.
				switch (i)
				{
					case 0: selectedUPartyCategoryViewModel.EquippedItem1 = null; break;
					case 1: selectedUPartyCategoryViewModel.EquippedItem2 = null; break;
					case 2: selectedUPartyCategoryViewModel.EquippedItem3 = null; break;
					case 3: selectedUPartyCategoryViewModel.EquippedItem4 = null; break;
					default: break;
				}
			}
		}
		// フード
		if (food != null && food.Stock != 0)
		{
			// Food with stock 0 is treated like no food, and the equipped food is cleared.
			battleFoodButton.GetComponent<Image>().enabled = true;
			battleFoodButton.GetComponent<ItemIcon>().SetItem(ItemType.Food, food.Id);
			if (selectedUPartyCategoryViewModel.EquippedFood == null)
			{
				selectedUPartyCategoryViewModel.EquippedFood = new EquippedFoodViewModel();
			}
			selectedUPartyCategoryViewModel.EquippedFood.MFoodId = food.Id;
			selectedUPartyCategoryViewModel.EquippedFood.UFoodId = food.UId;
			selectedUPartyCategoryViewModel.EquippedFood.Stock = food.Stock;
		}
		else
		{
			battleFoodButton.GetComponent<Image>().sprite = noneImage;
			selectedUPartyCategoryViewModel.EquippedFood = null;
		}
	}

	/// <summary>
	/// Maps 0–3 to EquippedItem1..4 and returns null for any other index.
	/// </summary>
	EquippedItemViewModel GetEquippedItemViewModel(int order) 
	{
		switch (order)
		{
			case 0: return selectedUPartyCategoryViewModel.EquippedItem1;
			case 1: return selectedUPartyCategoryViewModel.EquippedItem2;
			case 2: return selectedUPartyCategoryViewModel.EquippedItem3;
			case 3: return selectedUPartyCategoryViewModel.EquippedItem4;
		}
		return null;
	}

	/// <summary>
	/// 先駆スキルの初期設定
	/// </summary>
	/// <param name="uPartys">U partys.</param>
	private void SetSpirit(List<UPartyViewModel> uPartys)
	{
		OtogiApiClientCreator.Instance
			.GetApiClient<USpiritSlotsClient>()
			.GetUSpiritSlotsAsync()
			.ToObservable()
			.ObserveOnMainThread()
			.Subscribe(response =>
			{
				var master = MasterDataManager.Instance;

				// 目的はリーダーかどうか判定するため
				var sampleMonster = uPartys.First(up => up.Position == 1).UMonster;
				var mMonster = master.MMonsters[sampleMonster.MMonsterId];
				// リーダーの属性と一致するスロットを取得
				var uSpirit = response.Result.FirstOrDefault(r => r.Attribute == mMonster.Attribute).USpirit;

				// 基本スパーク
				var mSpirit = master.MSpirits.FirstOrDefault(msp => msp.Id == uSpirit.MSpiritId); // 基本スパーク
				// When no passive skill is found, tab 1 keeps its previous text.
				var spark1 = master.MSkills.FirstOrDefault(msk => msk.Id == master.MSpirits.FirstOrDefault(msp => msp.Id == uSpirit.MSpiritId)?.MPassiveSkillId);
				if (spark1 != null)
				{
					skillTabs[1].SetSkillText(spark1.Name, spark1.Description);
				}

				// Tabs 2 to 4 are shown only when the spirit defines the matching skill id.
				skillTabs[2].SetActive(mSpirit.MSkillId1.HasValue);
				if (mSpirit.MSkillId1.HasValue)
				{
					var spark2 = master.MSkills.FirstOrDefault(msk => msk.Id == mSpirit.MSkillId1);
					skillTabs[2].SetSkillText(spark2.Name, spark2.Description);
				}
				skillTabs[3].SetActive(mSpirit.MSkillId2.HasValue);
				if (mSpirit.MSkillId2.HasValue)
				{
					var spark3 = master.MSkills.FirstOrDefault(msk => msk.Id == mSpirit.MSkillId2);
					skillTabs[3].SetSkillText(spark3.Name, spark3.Description);
				}
				skillTabs[4].SetActive(mSpirit.MSkillId3.HasValue);
				if (mSpirit.MSkillId3.HasValue)
				{
					var spark4 = master.MSkills.FirstOrDefault(msk => msk.Id == mSpirit.MSkillId3);
					skillTabs[4].SetSkillText(spark4.Name, spark4.Description);
				}

				// Rewrites tab 0 with the cached leader skill before the tabs are wired.
				InitializedSkillTabsDataText();
				// Wiring comes after all texts are set, so the first tab is turned on with its
				// text already filled.
				InitializedSkillTabs(); // 重複する可能性があるのでこのタイミングで

			});
	}

	private void InitializedSkillTabsDataText()
	{
		skillTabs[0].SetSkillText(leaderSkillData.Name, leaderSkillData.Description);
	}

	private void InitializedSkillTabs()
	{
		// Each selected tab turns the others off, disables its own toggle so it cannot be clicked
		// off, and shows its text; a tab switched off re-enables its toggle and hides its text.
		for (int i = 0; i < skillTabs.Length; i++)
		{
			// Copies the loop index so each closure keeps its own tab position.
			int _i = i;
			var data = skillTabs[_i];
			data.OnTabActionAsObservable()
				.Subscribe(isOn =>
				{
					if (!isOn)
					{
						data.SetTabEnabled(true);
						data.HideSkillText();
					}
					else
					{
						for (int j = 0; j < skillTabs.Length; j++)
						{
							if (j != _i)
							{
								skillTabs[j].SetTabActive(false);
							}
						}
						data.SetTabEnabled(false);
						data.ShowSkillText();
					}
				});
		}
		// Turning the first tab on fires its handler only if it was off.
		skillTabs.First().SetTabActive(true);
	}

	#region クラス
	/// <summary>
	/// Wraps a toggle with its on and off visuals and the content panel it controls.
	/// </summary>
	[Serializable]
	class QuestTabData
	{
		[SerializeField]
		private Toggle tab = null;
		[SerializeField]
		private GameObject on = null;
		[SerializeField]
		private GameObject off = null;
		[SerializeField]
		private GameObject panel = null;

		/// <summary>
		/// タブが変更された場合のincoming
		/// </summary>
		/// <returns>The tab action as observable.</returns>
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
			// Clearing the toggle emits false, which the quest tab handlers ignore.
			if (tab.isOn) { tab.isOn = false; }
		}
	}
	/// <summary>
	/// Wraps a skill toggle together with the name and description texts it reveals.
	/// </summary>
	[Serializable]
	class SkillTabData
	{
		[SerializeField]
		private Toggle tab = null;
		[SerializeField]
		private Text skillName = null;
		[SerializeField]
		private Text skillDescription = null;

		public void SetActive(bool value){ tab.gameObject.SetActive(value); }
		public IObservable<bool> OnTabActionAsObservable() { return tab.OnValueChangedAsObservable(); }
		public bool GetTabActive() { return tab.isOn; }
		public void SetTabActive(bool active) { tab.isOn = active; }
		/// <summary>
		/// Disables both the image and the Toggle component, so a selected tab cannot be clicked
		/// again until it is switched off.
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
	/// One mission row, showing the mission text, its reward, and completion marks.
	/// </summary>
	[Serializable]
	class DungeonMissionObject
	{
		[SerializeField]
		private GameObject cell = null;
		[SerializeField]
		private Image medalComplete = null; // メダル

		[SerializeField]
		private Text missionDescription = null; // 任務の内容を記入する
		[SerializeField]
		private Text rewardDescription = null; // 報酬の名前を記入する
		[SerializeField]
		private ItemIcon rewardIcon = null; // 報酬のアイコン
		[SerializeField]
		private Image rewardComplete = null; // ミッションの報酬が手に入ったかどうか

		/// <summary>
		/// 任務が何もない際のデータパス(仮)
		/// </summary>
		public void SetEmptyMission()
		{
			// Resets the completion medal and the reward mark so an empty row shows neither.
			medalComplete.enabled = false; // missionClear Check
			missionDescription.text = "沒有任務";
			rewardDescription.text = string.Empty;
			rewardIcon.SetNoneSprite(ItemType.Item);
			rewardComplete.enabled = false; // 報酬取得したかのフラグ
			cell.SetActive(true);
		}

		/// <summary>
		/// Show specified model.
		/// </summary>
		/// <param name="model">Model.</param>
		public void SetInfo(QuestMissionViewModel model)
		{
			// The medal and the reward mark both follow IsCompleted, so they are always shown or
			// hidden together.
			medalComplete.enabled = model.IsCompleted; // 完了したかどうか出す
			missionDescription.text = model.Name;
			var reward = model.Reward;
			rewardDescription.text = reward.ItemName;
			rewardIcon.SetItem(reward.ItemType, reward.ItemId);
			rewardIcon.enabled = true;
			rewardComplete.enabled = model.IsCompleted;
			cell.SetActive(true);
		}
	}

	#endregion

}
