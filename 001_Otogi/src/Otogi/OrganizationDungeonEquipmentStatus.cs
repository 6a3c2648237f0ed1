/*
 * Displays the detail panel for a selected weapon, accessory, skill or monster. SetStatus casts
 * the data to the view model that matches the item type, looks up its master record, and fills the
 * frame sprite, icon, shared BasicStatus texts and equipped-monster icon. Each case sets every
 * BasicStatus group, passing no argument for groups that do not apply so that they are blanked and
 * no text is left from an earlier item. For skills and monsters it also sets up a description
 * popup from the skill name and description kept in fields, and it records the shown item's id in
 * SelectUId.
 */
using System;
using Otogi.ApiClients;
using Otogi.Models;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class OrganizationDungeonEquipmentStatus : MonoBehaviour
    {
        [SerializeField]
        private Image frameImage;

        [SerializeField]
        private Sprite[] statusSprites;

        /// <summary>
        /// Icon of the item being shown.
        /// </summary>
        [SerializeField]
        private ItemIcon selectedIcon;

        /// <summary>
        /// Icon of the monster that uses the shown item; it is hidden when no monster is set.
        /// </summary>
        [SerializeField]
        private ItemIcon equippedMonsterIcon;

        [SerializeField]
        private Text leaderSkillNameText;

        [SerializeField]
        private Text leaderSkillDescriptionText;

        [SerializeField]
        private BasicStatus basicStatus = null;

        [SerializeField]
        private Assets.Scripts.Utilities.DescriptionPopup.DescriptionPopupTrigger skillDescriptionPopupTrigger;
        /// <summary>
        /// Position passed to the skill description popup when it is initialized.
        /// </summary>
        private readonly Vector3 skillDescPosition = new Vector3(-40, 160, 0);
        /// <summary>
        /// Filled only by the skill and monster cases and read straight after them for the popup,
        /// so values from an earlier call are never shown.
        /// </summary>
        private string skillName = string.Empty;
        private string skillDescription = string.Empty;

        /// <summary>
        /// 選擇中防具Ｕid
        /// </summary>
        private int? selectUId;

        /// <summary>
        /// 背景のindex
        /// </summary>
        private const int weaponFrameIndex = 0;
        /// <summary>
        /// Indices into statusSprites, so the array needs at least four entries.
        /// </summary>
        private const int accessoryFrameIndex = 1;
        private const int skillFrameIndex = 2;
        private const int monsterFrameIndex = 3;

        /// <summary>
        /// Holds the id of the item last passed to SetStatus; callers may also set it directly.
        /// </summary>
        public int? SelectUId
        {
            get
            {
                return selectUId;
            }
            set
            {
                selectUId = value;
            }
        }

        /// <summary>
        /// data must be the view model that matches type, because the as casts give null otherwise
        /// and the next line throws. An ItemType not in the switch changes only the leader skill
        /// texts and the popup. Returns an observable that emits one Unit at once, so callers can
        /// chain on it.
        /// </summary>
        public IObservable<Unit> SetStatus<T>(ItemType type, T data)
        {
            // 初始化隊長技能
            leaderSkillNameText.text = string.Empty;
            leaderSkillDescriptionText.text = string.Empty;
            // The master record is found by the view model's master id; a missing key in the
            // MasterDataManager dictionary throws before any panel text is changed.
            switch (type)
            {
                case ItemType.Weapon:
                    {
                        // 武器
                        frameImage.sprite = statusSprites[weaponFrameIndex];
                        var uWeapon = data as UWeaponViewModel;
                        var mWeapon = MasterDataManager.Instance.MWeapons[uWeapon.MWeaponId];
                        selectUId = uWeapon.Id;
                        selectedIcon.SetItem(ItemType.Weapon, mWeapon.Id);
                        basicStatus.SetBasicStatus(mWeapon.Status);
                        basicStatus.SetName(mWeapon.Name);
                        basicStatus.SetDescription(mWeapon.Description);
                        // The weapon case sets name, status and description; resist, level and
                        // skill texts are blanked by calling without arguments.
                        basicStatus.SetResistStatus();
                        basicStatus.SetLevel();
                        basicStatus.SetSkillStatus();
                        SetUWeaponData(uWeapon, mWeapon);
                        break;
                    }
                case ItemType.Accessory:
                    {
                        // 飾品
                        frameImage.sprite = statusSprites[accessoryFrameIndex];
                        var uAccessory = data as UAccessoryViewModel;
                        var mAccessory = MasterDataManager.Instance.MAccessories[uAccessory.MAccessoryId];
                        selectUId = uAccessory.Id;
                        selectedIcon.SetItem(ItemType.Accessory, mAccessory.Id);
                        basicStatus.SetBasicStatus(mAccessory.Status);
                        basicStatus.SetName(mAccessory.Name);
                        basicStatus.SetDescription();
                        // Only accessories fill the resist texts, taken from the master record's
                        // ResistGroup.
                        basicStatus.SetResistStatus(mAccessory.ResistGroup);
                        basicStatus.SetLevel();
                        basicStatus.SetSkillStatus();
                        SetUAccessoryData(uAccessory, mAccessory);
                        break;
                    }
                case ItemType.Skill:
                    {
                        // スキル
                        frameImage.sprite = statusSprites[skillFrameIndex];
                        var uSkill = data as USkillViewModel;
                        var mSkill = MasterDataManager.Instance.MSkills[uSkill.MSkillId];
                        selectUId = uSkill.Id;
                        selectedIcon.SetItem(ItemType.Skill, mSkill.Id);
                        basicStatus.SetName(mSkill.Name);
                        basicStatus.SetBasicStatus();
                        basicStatus.SetDescription(mSkill.Description);
                        basicStatus.SetResistStatus();
                        // Skills show their master level and skill details but no base stats.
                        basicStatus.SetLevel(mSkill.Level);
                        basicStatus.SetSkillStatus(mSkill);
                        skillName = mSkill.Name;
                        skillDescription = mSkill.Description;
                        SetUSkillData(uSkill, mSkill);
                        break;
                    }
                case ItemType.Monster:
                    {
                        // モンスター
                        frameImage.sprite = statusSprites[monsterFrameIndex];
                        var uMonster = data as UMonsterDetailViewModel;
                        var mMonster = MasterDataManager.Instance.MMonsters[uMonster.MMonsterId];
                        selectUId = uMonster.Id;
                        selectedIcon.SetItem(ItemType.Monster, mMonster.Id);
                        // Monsters use the stats and level from the user's view model, not from
                        // master data, so they reflect that monster's growth.
                        basicStatus.SetBasicStatus(uMonster.Status);
                        basicStatus.SetName(mMonster.Name);
                        basicStatus.SetDescription();
                        basicStatus.SetResistStatus();
                        basicStatus.SetLevel(uMonster.Level);
                        basicStatus.SetSkillStatus();
                        // The leader skill is a skill master record looked up by the monster's
                        // MLeaderSkillId.
                        leaderSkillNameText.text = MasterDataManager.Instance.MSkills[mMonster.MLeaderSkillId].Name;
                        leaderSkillDescriptionText.text = MasterDataManager.Instance.MSkills[mMonster.MLeaderSkillId].Description.ReplaceUnityTextNewReline();
                        skillName = leaderSkillNameText.text;
                        skillDescription = leaderSkillDescriptionText.text;
                        SetUMonsterData(uMonster, mMonster);
                        break;
                    }
            }
            gameObject.SetActive(true);
            // The popup is initialized only for types that set skillName and skillDescription; it
            // is hidden for weapons and accessories.
            if(type == ItemType.Skill || type == ItemType.Monster)
            {
                skillDescriptionPopupTrigger.gameObject.SetActive(true);
                // The returned observable is subscribed with no handlers and disposed when this
                // component is destroyed.
                skillDescriptionPopupTrigger.Initialize(skillName, skillDescription.ReplaceUnityTextNewReline(), null, skillDescPosition)
                .Subscribe()
                .AddTo(this);
            }
            else
            {
                skillDescriptionPopupTrigger.gameObject.SetActive(false);
            }
            return Observable.ReturnUnit();
        }

        /// <summary>
        /// 武器データをセット
        /// </summary>
        /// <param name="uWeapon"></param>
        /// <param name="mWeapon"></param>
        private void SetUWeaponData(UWeaponViewModel uWeapon, MWeapon mWeapon)
        {
            // The icon is activated only inside the SetItem callback, so it appears once SetItem
            // calls back.
            if (uWeapon.Equipped)
            {
                equippedMonsterIcon.SetItem(ItemType.Monster, uWeapon.UMonster.MMonsterId, () =>
                {
                    equippedMonsterIcon.gameObject.SetActive(true);
                });
            }
            else
            {
                equippedMonsterIcon.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 飾品データをセット
        /// </summary>
        /// <param name="uAccessory"></param>
        /// <param name="mAccessory"></param>
        private void SetUAccessoryData(UAccessoryViewModel uAccessory, MAccessory mAccessory)
        {
            if (uAccessory.Equipped)
            {
                // Equipped must imply that MMonsterId has a value; otherwise Value throws
                // InvalidOperationException.
                equippedMonsterIcon.SetItem(ItemType.Monster, uAccessory.MMonsterId.Value, () =>
                {
                    equippedMonsterIcon.gameObject.SetActive(true);
                });
            }
            else
            {
                equippedMonsterIcon.gameObject.SetActive(false);
            }
        }

        private void SetUSkillData(USkillViewModel uSkill, MSkill mSkill)
        {
            // Skills have no Equipped flag; a monster id being present decides whether the icon is
            // shown.
            if (uSkill.MMonsterId.HasValue)
            {
                equippedMonsterIcon.SetItem(ItemType.Monster, uSkill.MMonsterId.Value, () =>
                {
                    equippedMonsterIcon.gameObject.SetActive(true);
                });
            }
            else
            {
                equippedMonsterIcon.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// A monster is never equipped to another monster, so the icon is always hidden.
        /// </summary>
        private void SetUMonsterData(UMonsterDetailViewModel uMonster, MMonster mMonster)
        {
            equippedMonsterIcon.gameObject.SetActive(false);
        }

        /// <summary>
        /// Serializable so its Text references can be assigned in the inspector as part of the
        /// parent component. Every setter blanks its texts when given null or no argument, which
        /// lets SetStatus clear groups that do not apply to an item type.
        /// </summary>
        [System.Serializable]
        public class BasicStatus
        {
            [SerializeField]
            private Text nameText;
            [SerializeField]
            private Text levelText;
            [SerializeField]
            private Text hpText;
            [SerializeField]
            private Text offenceText;
            [SerializeField]
            private Text defenceText;
            [SerializeField]
            private Text magicText;
            [SerializeField]
            private Text healText;
            [SerializeField]
            private Text speedText;
            [SerializeField]
            private Text descriptionText;
            [SerializeField]
            private Text poisonText;
            [SerializeField]
            private Text paralysisText;
            [SerializeField]
            private Text confusionText;
            [SerializeField]
            private Text dazzleText;
            [SerializeField]
            private Text curseText;
            [SerializeField]
            private Text sealText;
            [SerializeField]
            private Text restText;
            [SerializeField]
            private Text sleepingText;
            [SerializeField]
            private Text skillcategoryText;
            [SerializeField]
            private Text cooltimeText;
            [SerializeField]
            private Text attributeText;
            [SerializeField]
            private Text effectRangeText;

            /// <summary>
            /// Set BasicStatus
            /// </summary>
            /// <param name="status"></param>
            public void SetBasicStatus(StatusViewModel status = null)
            {
                // The null default lets callers blank all six stat texts with a call that has no
                // arguments.
                if (status == null)
                {
                    hpText.text = string.Empty;
                    offenceText.text = string.Empty;
                    defenceText.text = string.Empty;
                    magicText.text = string.Empty;
                    healText.text = string.Empty;
                    speedText.text = string.Empty;
                    return;
                }
                hpText.text = status.Hp.ToString();
                offenceText.text = status.Offence.ToString();
                defenceText.text = status.Defence.ToString();
                magicText.text = status.Magic.ToString();
                healText.text = status.Heal.ToString();
                speedText.text = status.Speed.ToString();
            }

            /// <summary>
            /// Set ResistStatus
            /// </summary>
            /// <param name="resist"></param>
            public void SetResistStatus(ResistGroup resist = null)
            {
                if (resist == null)
                {
                    poisonText.text = string.Empty;
                    paralysisText.text = string.Empty;
                    confusionText.text = string.Empty;
                    dazzleText.text = string.Empty;
                    curseText.text = string.Empty;
                    sealText.text = string.Empty;
                    restText.text = string.Empty;
                    sleepingText.text = string.Empty;
                    return;
                }
                // A missing resist value shows as 0, not blank; only a missing ResistGroup blanks
                // the texts.
                poisonText.text = resist.Poison.GetValueOrDefault().ToString();
                paralysisText.text = resist.Paralysis.GetValueOrDefault().ToString();
                confusionText.text = resist.Confusion.GetValueOrDefault().ToString();
                dazzleText.text = resist.Dazzle.GetValueOrDefault().ToString();
                curseText.text = resist.Curse.GetValueOrDefault().ToString();
                sealText.text = resist.Seal.GetValueOrDefault().ToString();
                restText.text = resist.Rest.GetValueOrDefault().ToString();
                sleepingText.text = resist.Sleeping.GetValueOrDefault().ToString();
            }

            /// <summary>
            /// Set SkillStatus
            /// </summary>
            /// <param name="mSkill"></param>
            public void SetSkillStatus(MSkill mSkill = null)
            {
                if (mSkill == null)
                {
                    skillcategoryText.text = string.Empty;
                    cooltimeText.text = string.Empty;
                    attributeText.text = string.Empty;
                    effectRangeText.text = string.Empty;
                    return;
                }
                // Category, attribute and range go through FormatHelper to become display text;
                // cooltime is shown as its plain number.
                skillcategoryText.text = FormatHelper.SkillCategory(mSkill.SkillCategory);
                cooltimeText.text = mSkill.Cooltime.ToString();
                attributeText.text = FormatHelper.Attribute(mSkill.Attribute);
                effectRangeText.text = FormatHelper.EffectRange(mSkill.EffectRange);
            }

            /// <summary>
            /// Set name
            /// </summary>
            /// <param name="name"></param>
            public void SetName(string name)
            {
                nameText.text = name;
            }

            /// <summary>
            /// Set description
            /// </summary>
            /// <param name="description">default is string.Empty</param>
            public void SetDescription(string description = null)
            {
                // The null default blanks the text; any other value has its line breaks converted
                // by ReplaceUnityTextNewReline before display.
                if (description == null)
                {
                    descriptionText.text = string.Empty;
                    return;
                }
                descriptionText.text = description.ReplaceUnityTextNewReline();
            }

            /// <summary>
            /// Set Level
            /// </summary>
            /// <param name="level">default is null</param>
            public void SetLevel(int? level = null)
            {
                if (!level.HasValue)
                {
                    levelText.text = string.Empty;
                    return;
                }
                // For a level with a value the nullable's ToString gives the number, e.g. 25 shows
                // "25".
                levelText.text = level.ToString();
            }
        }
    }
}
