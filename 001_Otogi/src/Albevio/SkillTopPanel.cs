/*
 * Drives the skill top view: a monster list, the chosen monster's details, its native and sub
 * skill slots, a detail pane for one skill, and its spine model. Initialize must run first,
 * because it subscribes to list selection, which feeds UpdateSkillDetail and UpdateMonsterDetail.
 * UpdateMonsterDetail fills the header, rebuilds slot icons and their click handlers, and loads
 * sprites and the spine prefab asynchronously. A slot click sets SelectedUMonsterDetailUSkill and
 * calls UpdateSkillDetail, which fills the pane and sets Enhanceable. Both members are public so
 * outside code can read them.
 */
using System.Collections.Generic;
using Assets.Scripts.Utilities.DescriptionPopup;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Albevio.ApiClients;
using Otogi;
using Otogi.ApiClients;



namespace Albevio
{
	public class SkillTopPanel : MonoBehaviour
	{
		[SerializeField]
		private MonsterListPanel monserListPanel = null;

		[SerializeField]
		private Text monsterDetailLevelLabel = null;

		[SerializeField]
		private Text monsterDetailNameLabel = null;

		[SerializeField]
		private Image attributeIcon = null;

		[SerializeField]
		private Image weaponCategoryIcon = null;

		[SerializeField]
		private GameObject[] monsterDetailRarityStarGOs = null;

		[SerializeField]
		private SkillSlot nativeSkillIcon = null;

		[SerializeField]
		private SkillSlot[] skillSlots = null;

		[SerializeField]
		private ItemIcon skillDetailSkillIcon = null;

		[SerializeField]
		private Text skillDetailSkillNameLabel = null;

		[SerializeField]
		private Text skillDetailSkillMinLevelLabel = null;

		[SerializeField]
		private Text skillDetailSkillMaxLevelLabel = null;

		[SerializeField]
		private GameObject skillDetailCautionTextObject = null;

		[SerializeField]
		private Text typeValueLabel = null;

		[SerializeField]
		private Text attributeValueLabel = null;

		[SerializeField]
		private Text ctValueLabel = null;

		[SerializeField]
		private Text targetValueLabel = null;

		[SerializeField]
		private Text descriptionLabel = null;

		[SerializeField]
		private Transform spineParentTF = null;

		[SerializeField]
		private DescriptionPopupTrigger skillDescriptionPopupTrigger = null;

		private GameObject spineObject;

		/// <summary>
		/// The skill last chosen for display; it stays null until UpdateMonsterDetail first runs.
		/// </summary>
		public UMonsterDetailUSkillViewModel SelectedUMonsterDetailUSkill { get; private set; }
		private readonly Vector3 skillDescPosition = new Vector3(100f, 130f, 0f);

		/// <summary>
		/// Holds only the sub slot click subscriptions, so they can be cleared per monster without
		/// touching lifetime-bound ones.
		/// </summary>
		CompositeDisposable autoDisposable = new CompositeDisposable();

		/// <summary>
		/// True while the shown skill is below its max level; UpdateSkillDetail sets it.
		/// </summary>
		public ReactiveProperty<bool> Enhanceable = new ReactiveProperty<bool>();

        public void Initialize()
		{
			// Starts false, so nothing counts as enhanceable before a skill is shown.
			Enhanceable.Value = false;
			// モンスターリスト部分の初期化
			monserListPanel.UpdateMonsterContent(null);
			// When a cell is picked, marks it selected in the list, then shows that monster's
			// native skill and full details.
			monserListPanel.OnMonsterSelectAsObservable().Subscribe(cell =>
			{
				monserListPanel.EnableSelectedIcon(cell.UMonsterDetail.Id);
				cell.SelectedIcon.gameObject.SetActive(true);
				UpdateSkillDetail(cell.UMonsterDetail.Native);
				UpdateMonsterDetail(cell.UMonsterDetail);
			}).AddTo(this);
		}

		public void InitializedSorte()
		{
			monserListPanel.SortedMonsterData(monserListPanel.MonsterDetailList);
		}

		public void UpdateMonsterDetail(UMonsterDetailViewModel model)
		{

			// Example: Level 12 with MaxLevel 50 shows "Lv.12/50".
			monsterDetailLevelLabel.text = $"Lv.{model.Level}/{model.MMonster.MaxLevel}";
			monsterDetailNameLabel.text = $"{model.MMonster.Name}";


			for (int i = 0; i < monsterDetailRarityStarGOs.Length; i++)
			{
				// Shows as many stars as the rarity value: rarity 3 with five star objects
				// activates indices 0 to 2.
				monsterDetailRarityStarGOs[i].SetActive(i < (int)model.MMonster.Rarity);
			}

			// Sprites arrive asynchronously and are applied on the main thread; both are looked up
			// in master data by MMonsterId.
			OtogiAssetBundleManager.Instance.LoadAttributeIcon(MasterDataManager.Instance.MMonsters[model.MMonsterId].Attribute)
				.ObserveOnMainThread()
				.Subscribe(attribute =>
				{
					attributeIcon.sprite = attribute;
				}).AddTo(this);

			OtogiAssetBundleManager.Instance.LoadWeaponCategoryIcon(MasterDataManager.Instance.MMonsters[model.MMonsterId].WeaponCategory)
				.ObserveOnMainThread()
				.Subscribe(weaponCategory =>
				{
					weaponCategoryIcon.sprite = weaponCategory;
				}).AddTo(this);

			// One entry per sub slot; both a null entry and one with HasValue false hide the slot.
			var subSkillSlotInfos = model.MMonster.GetSubSkillSlotInfos();

			// 遺伝スキルのアイコン部分とクリックしたときの詳細画面への移動の部分
			SelectedUMonsterDetailUSkill = model.Native;

			UpdateSkillDetail(model.Native);
			nativeSkillIcon.transform.Find("SelectImage").gameObject.SetActive(true);
			nativeSkillIcon.SetSlot(model.Native.MSkill.SkillCategory, model.Native.MSkill.SlotRank, model.Native.MSkillId);
			// Clears earlier onClick listeners before subscribing again, because this method runs
			// for every monster shown.
			nativeSkillIcon.GetComponent<Button>().onClick.RemoveAllListeners();
			nativeSkillIcon.GetComponent<Button>().OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				InitializeSelectImage(nativeSkillIcon.transform.Find("SelectImage").gameObject);
				SelectedUMonsterDetailUSkill = model.Native;
				UpdateSkillDetail(model.Native);
			}).AddTo(this);
			
            // スキルスロットのアイコン部分とクリックしたときの詳細画面への移動の部分
            autoDisposable.Clear();
			// subSkills and subSkillSlotInfos are indexed up to skillSlots.Length, so each needs
			// at least that many entries.
			var subSkills = model.GetSubUSkills();
			for (var i = 0; i < skillSlots.Length; ++i)
			{
				var subSkill = subSkills[i];
				var skillSlot = skillSlots[i];

				if (subSkillSlotInfos[i] == null)
				{
					skillSlot.gameObject.SetActive(false);
				}
				else
				{
					skillSlot.transform.Find("SelectImage").gameObject.SetActive(false);
					skillSlot.gameObject.SetActive(true);
					
					if(subSkillSlotInfos[i].HasValue == false)
                    {
						skillSlots[i].gameObject.SetActive(false);
						continue;
					}

					// A missing category or rank falls back to its default value, and an empty
					// slot gets a null skill id.
					skillSlot.SetSlot(subSkillSlotInfos[i].Category.GetValueOrDefault(),
									  subSkillSlotInfos[i].Rank.GetValueOrDefault(),
									  subSkill?.MSkillId);

					// An empty slot stays visible but gets no click handler.
					if (subSkill != null)
					{
						skillSlot.GetComponent<Button>().OnClickAsObservableWithEffect().Subscribe(_ =>
						{
							InitializeSelectImage(skillSlot.transform.Find("SelectImage").gameObject);
							SelectedUMonsterDetailUSkill = subSkill;
							UpdateSkillDetail(subSkill);
						}).AddTo(autoDisposable);
					}
				}
			}

			// スパインの表示
			OtogiAssetBundleManager.Instance.LoadCharaSpinePrefab(model.MMonsterId)
				.TakeUntilDisable(gameObject)
				.Subscribe(spinePrefab =>
				{
					// TakeUntilDisable stops the load when the panel is disabled; a null prefab
					// leaves the current spine in place.
					if (spinePrefab == null)
                    {
						return;
					}
					// Destroys every existing child so that only the new monster's spine remains.
					foreach(Transform child in spineParentTF)
                    {
						Destroy(child.gameObject);
					}

					spineObject = Instantiate(spinePrefab, spineParentTF);
					spineObject.transform.localPosition = new Vector3(0, 0, 10f);

				}).AddTo(this);
		}

		//一度、全ての選択中表示を初期化する
		private void InitializeSelectImage(GameObject selectObj)
        {
			// Turns off the mark on the native slot and on every sub slot that has one, then turns
			// on only the given one.
			nativeSkillIcon.transform.Find("SelectImage").gameObject.SetActive(false);
			foreach (var slot in skillSlots)
            {
				slot.transform.Find("SelectImage")?.gameObject.SetActive(false);
			}

			selectObj.SetActive(true);
		}

		/// <summary>
		/// モンスターのスキル情報を表示する
		/// </summary>
		/// <param name="model">スキルの詳細情報のViewModel</param>
		public void UpdateSkillDetail(UMonsterDetailUSkillViewModel model)
		{

			var skill = MasterDataManager.Instance.MSkills[model.MSkillId];

			// Example: Level 5 with MaxLevel 5 shows the caution and sets Enhanceable false; Level
			// 4 does the reverse.
			skillDetailCautionTextObject.SetActive(model.Level >= skill.MaxLevel);

			Enhanceable.Value = model.Level < skill.MaxLevel;

			skillDetailSkillIcon.SetItem(ItemType.Skill, skill.Id);
			skillDetailSkillNameLabel.text = skill.Name;
			skillDetailSkillMinLevelLabel.text = skill.Level.ToString();
			skillDetailSkillMaxLevelLabel.text = skill.MaxLevel.ToString();
			typeValueLabel.text = FormatHelper.SkillCategory(skill.SkillCategory);
			attributeValueLabel.text = FormatHelper.Attribute(skill.Attribute);
			ctValueLabel.text = skill.Cooltime.ToString();
			targetValueLabel.text = FormatHelper.EffectRange(skill.EffectRange);
			descriptionLabel.text = skill.Description.ReplaceUnityTextNewReline();

			skillDescriptionPopupTrigger.gameObject.SetActive(true);
			skillDescriptionPopupTrigger.Initialize(skillDetailSkillNameLabel.text, descriptionLabel.text.ReplaceUnityTextNewReline(), null, skillDescPosition).Subscribe().AddTo(this);
		}
	}
}
