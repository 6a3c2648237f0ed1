/*
 * Fills one monster status panel from a monster detail model: icon, name and level, rarity marks,
 * native skill, evolution marks, equipment and up to three sub-skill slots. A single
 * ShowMonsterData call sets every part, showing or hiding each one. The same panel can therefore
 * be reused for another monster without leftover state, except the weapon skill label, which is
 * blanked only when no weapon is equipped.
 */
namespace Otogi
{
    using Otogi.ApiClients;
    using UnityEngine;
    using UnityEngine.UI;
    using SkillCategory = Lanvinex.BattleEngine.Models.SkillCategory;

    /// <summary>
    /// モンスターステータスプレハブ
    /// </summary>
    public class OrganizationPresetMonsterData : MonoBehaviour
    {
        /// <summary>
        /// モンスターアイコン
        /// </summary>
        [SerializeField]
        private ItemIcon monsterIcon;

        /// <summary>
        /// 基本ステータス
        /// </summary>
        [Header("BasicView"), SerializeField]
        private BasicViewStatus basicViewStatus;

        /// <summary>
        /// ネイティブスキル
        /// </summary>
        [Header("NativeSkillView"), SerializeField]
        private global::SkillSlot nativeSkillSlot;

        /// <summary>
        /// Holds the sub-skill slots together with the evolution marks and their lit and unlit
        /// sprites.
        /// </summary>
        [Header("SubSkillView"), SerializeField]
        private SubSkillView subSkillView;

        [Header("EquipView"), SerializeField]
        private EquipViewStatus equipView;

        /// <summary>
        /// Inspector groupings, serialized so that the references can be assigned in the Inspector.
        /// </summary>
        [System.Serializable]
        private class BasicViewStatus
        {
            public Text NameText;
            public Text LevelText;
            public Image[] Rarities;
        }

        [System.Serializable]
        private class NativeSkillView
        {
            public ItemIcon Native;
        }

        /// <summary>
        /// OnEvolution and OffEvolution are the sprites for reached and unreached evolution steps.
        /// </summary>
        [System.Serializable]
        private class SubSkillView
        {
            public global::SkillSlot Sub1;
            public global::SkillSlot Sub2;
            public global::SkillSlot Sub3;

            public Image[] Evolutions;
            public Image GenkaiEvolution;

            public Sprite OnEvolution;
            public Sprite OffEvolution;
        }

        [System.Serializable]
        private class EquipViewStatus
        {
            public ItemIcon WeaponSkill;
            public ItemIcon Weapon;
            public ItemIcon Accessory;

            /// <summary>
            /// Placeholder sprites by index: 0 for the weapon skill, 1 for the weapon, 2 for the
            /// accessory. The array needs at least three entries.
            /// </summary>
            public Sprite[] InitSprites;
        }

        public void ShowMonsterData(UMonsterDetailViewModel monster)
        {
            this.monsterIcon.SetItem(ItemType.Monster, monster.MMonster.Id);
            this.basicViewStatus.NameText.text = monster.MMonster.Name;
            this.basicViewStatus.LevelText.text = $"Lv.{monster.Level}";

            // Shows the first Rarity marks. With rarity 3 and 5 images, indices 0 to 2 are shown
            // and indices 3 and 4 are hidden.
            for (int i = 0; i < this.basicViewStatus.Rarities.Length; i++)
            {
                if ((int)monster.MMonster.Rarity > i)
                {
                    this.basicViewStatus.Rarities[i].gameObject.SetActive(true);
                }
                else
                {
                    this.basicViewStatus.Rarities[i].gameObject.SetActive(false);
                }
            }

            var MNativeSkill = monster.Native.MSkill;
            this.nativeSkillSlot.SetSlot(MNativeSkill.SkillCategory, MNativeSkill.SlotRank, monster.Native.MSkillId);

            // An evolution above the rarity replaces every regular mark with the single
            // limit-break mark.
            if (monster.MMonster.CurrentEvolution > (int)monster.MMonster.Rarity)
            {
                foreach (var evolution in this.subSkillView.Evolutions)
                {
                    evolution.gameObject.SetActive(false);
                }

                this.subSkillView.GenkaiEvolution.gameObject.SetActive(true);
            }
            else
            {
                this.subSkillView.GenkaiEvolution.gameObject.SetActive(false);

                // Marks up to the rarity are visible, and marks below CurrentEvolution are lit.
                // With rarity 4 and evolution 2, marks 0 to 3 are shown, with 0 and 1 lit and 2
                // and 3 unlit.
                for (int i = 0; i < this.subSkillView.Evolutions.Length; i++)
                {
                    if ((int)monster.MMonster.Rarity > i)
                    {
                        this.subSkillView.Evolutions[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        this.subSkillView.Evolutions[i].gameObject.SetActive(false);
                    }

                    if (monster.MMonster.CurrentEvolution > i)
                    {
                        this.subSkillView.Evolutions[i].sprite = this.subSkillView.OnEvolution;
                    }
                    else
                    {
                        this.subSkillView.Evolutions[i].sprite = this.subSkillView.OffEvolution;
                    }
                }
            }

            // With no weapon, the skill label is blanked and both weapon icons revert to their
            // placeholders.
            if (monster.UWeapon == null)
            {
                this.equipView.WeaponSkill.transform.Find("SkillNameLabel").GetComponent<Text>().text = string.Empty;
                this.equipView.WeaponSkill.GetComponent<Image>().sprite = this.equipView.InitSprites[0];
                this.equipView.Weapon.GetComponent<Image>().sprite = this.equipView.InitSprites[1];
            }
            else
            {
                this.equipView.Weapon.SetItem(ItemType.Weapon, monster.UWeapon.MWeaponId);
                // A weapon without a skill id keeps its weapon icon, but its skill icon falls back
                // to the placeholder.
                if (MasterDataManager.Instance.MWeapons[monster.UWeapon.MWeaponId].MSkillId.HasValue)
                {
                    this.equipView.WeaponSkill.SetItem(ItemType.Skill, MasterDataManager.Instance.MWeapons[monster.UWeapon.MWeaponId].MSkillId.Value);
                }
                else
                {
                    this.equipView.WeaponSkill.GetComponent<Image>().sprite = this.equipView.InitSprites[0];
                }
            }

            if (monster.UAccessory == null)
            {
                this.equipView.Accessory.GetComponent<Image>().sprite = this.equipView.InitSprites[2];
            }
            else
            {
                this.equipView.Accessory.SetItem(ItemType.Accessory, monster.UAccessory.MAccessoryId);
            }

            var MMonster = monster.MMonster;

            // A slot is shown only when the master data defines both its category and its rank.
            // The ?? defaults only satisfy the non-nullable parameters, since both values were
            // checked above. The skill id is null when no skill is set in that slot.
            if (MMonster.SkillCategory1 != null && MMonster.SlotRank1 != null)
            {
                this.subSkillView.Sub1.gameObject.SetActive(true);
                this.subSkillView.Sub1.SetSlot(
                    MMonster.SkillCategory1 ?? default(SkillCategory),
                    MMonster.SlotRank1 ?? default(SlotRank),
                    monster.Sub1?.MSkillId);
            }
            else
            {
                this.subSkillView.Sub1.gameObject.SetActive(false);
            }

            if (MMonster.SkillCategory2 != null && MMonster.SlotRank2 != null)
            {
                this.subSkillView.Sub2.gameObject.SetActive(true);
                this.subSkillView.Sub2.SetSlot(
                    MMonster.SkillCategory2 ?? default(SkillCategory),
                    MMonster.SlotRank2 ?? default(SlotRank),
                    monster.Sub2?.MSkillId);
            }
            else
            {
                this.subSkillView.Sub2.gameObject.SetActive(false);
            }

            if (MMonster.SkillCategory3 != null && MMonster.SlotRank3 != null)
            {
                this.subSkillView.Sub3.gameObject.SetActive(true);
                this.subSkillView.Sub3.SetSlot(
                    MMonster.SkillCategory3 ?? default(SkillCategory),
                    MMonster.SlotRank3 ?? default(SlotRank),
                    monster.Sub3?.MSkillId);
            }
            else
            {
                this.subSkillView.Sub3.gameObject.SetActive(false);
            }
        }
    }
}
