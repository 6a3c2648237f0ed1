/*
 * Fills a detail panel for one monster from its view model and master data. It sets the icon, the
 * name, the level and rarity stars, the native skill and the evolution markers, then the weapon,
 * weapon skill and accessory, then the three sub skill slots. Most parts either show data or fall
 * back to a default sprite or a hidden state. The nested serializable classes only group the
 * inspector references that ShowMonsterData writes to.
 */
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;
using SkillCategory = Lanvinex.BattleEngine.Models.SkillCategory;

namespace Otogi
{
    public class OrganizationTwelvePresetMonsterData : MonoBehaviour
    {
        [SerializeField]
        private ItemIcon monsterIcon;

        /// <summary>
        /// モンスターの基本ステータス
        /// </summary>
        [Header("BasicView")]
        [SerializeField]
        private BasicViewStatus basicViewStatus;
        
        /// <summary>
        /// モンスターのネイティブスキル
        /// </summary>
        [Header("NativeSkillView")]
        [SerializeField]
        private global::SkillSlot nativeSkillSlot;
        
        /// <summary>
        /// モンスターのサブスキル
        /// </summary>
        [Header("SubSkillView")]
        [SerializeField]
        private SubSkillView subSkillView;
        
        /// <summary>
        /// モンスターに装着しているアイテム
        /// </summary>
        [Header("EquipView")]
        [SerializeField]
        private EquipViewStatus equipView;

        public void ShowMonsterData(UMonsterDetailViewModel monster)
        {
            // モンスターの背景アイコン
            monsterIcon.SetItem(ItemType.Monster, monster.MMonster.Id);
            
            //基本データ
            basicViewStatus.NameText.text = monster.MMonster.Name;
            basicViewStatus.LevelText.text = $"Lv.{monster.Level}";
            // Turns on the first Rarity images and hides the rest: with Rarity 3 and five images,
            // images 0 to 2 show and 3 to 4 are hidden.
            for (int i = 0; i < basicViewStatus.Rarities.Length; i++)
            {
                if ((int)monster.MMonster.Rarity > i)
                {
                    basicViewStatus.Rarities[i].gameObject.SetActive(true);
                }
                else
                {
                    basicViewStatus.Rarities[i].gameObject.SetActive(false);
                }
            }

            //ネイティブスキル
            var nativeMSkill = monster.Native.MSkill;
            // The native skill's category and rank come from its skill master, and its id comes
            // from the native entry itself.
            nativeSkillSlot.SetSlot(nativeMSkill.SkillCategory, nativeMSkill.SlotRank, monster.Native.MSkillId);

            //サブスキル
            //限界突破判定
            if (monster.MMonster.CurrentEvolution > (int)monster.MMonster.Rarity)
            {
                foreach (var evolution in subSkillView.Evolutions)
                {
                    evolution.gameObject.SetActive(false);
                }
                
                subSkillView.GenkaiEvolution.gameObject.SetActive(true);
            }
            else
            {
                //進化度
                subSkillView.GenkaiEvolution.gameObject.SetActive(false);
                // Visibility follows Rarity and the sprite follows CurrentEvolution: with Rarity 4
                // and CurrentEvolution 2, markers 0 to 3 show, 0 and 1 use OnEvolution, and 2 and
                // 3 use OffEvolution.
                for (int i = 0; i < subSkillView.Evolutions.Length; i++)
                {
                    if ((int)monster.MMonster.Rarity > i)
                    {
                        subSkillView.Evolutions[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        subSkillView.Evolutions[i].gameObject.SetActive(false);
                    }
                    
                    if (monster.MMonster.CurrentEvolution > i)
                    {
                        subSkillView.Evolutions[i].sprite = subSkillView.OnEvolution;
                    }
                    else
                    {
                        subSkillView.Evolutions[i].sprite = subSkillView.OffEvolution;
                    }
                }
            }

            //装備（武器・アクセサリ）
            if (monster.UWeapon == null)
            {
                // With no weapon, the skill label is emptied and both icons fall back to
                // InitSprites 0 for the weapon skill and 1 for the weapon.
                equipView.WeaponSkill.transform.Find("SkillNameLabel").GetComponent<Text>().text = string.Empty;
                equipView.WeaponSkill.GetComponent<Image>().sprite = equipView.InitSprites[0];
                equipView.Weapon.GetComponent<Image>().sprite = equipView.InitSprites[1];
            }
            else
            {
                //武器
                equipView.Weapon.SetItem(ItemType.Weapon, monster.UWeapon.MWeaponId);
                
                //武器スキル
                if (MasterDataManager.Instance.MWeapons[monster.UWeapon.MWeaponId].MSkillId != null)
                {
                    equipView.WeaponSkill.SetItem(
                        ItemType.Skill,
                        (int)MasterDataManager.Instance.MWeapons[monster.UWeapon.MWeaponId].MSkillId);
                }
                else
                {
                    equipView.WeaponSkill.GetComponent<Image>().sprite = equipView.InitSprites[0];
                }
            }
            
            //アクセサリ
            if (monster.UAccessory == null)
            {
                // With no accessory, InitSprites 2 is shown, so InitSprites needs at least three
                // entries.
                equipView.Accessory.GetComponent<Image>().sprite = equipView.InitSprites[2];
            }
            else
            {
                equipView.Accessory.SetItem(ItemType.Accessory, monster.UAccessory.MAccessoryId);
            }

            //モンスターマスターデータ
            var mMonster = monster.MMonster;
            
            //サブスキル
            //サブスキル1
            if (mMonster.SkillCategory1 != null && mMonster.SlotRank1 != null)
            {
                subSkillView.Sub1.gameObject.SetActive(true);
                subSkillView.Sub1.SetSlot(
                    (SkillCategory) mMonster.SkillCategory1,
                    (SlotRank) mMonster.SlotRank1,
                    monster.Sub1?.MSkillId);
            }
            else
            {
                subSkillView.Sub1.gameObject.SetActive(false);
            }
            
            //サブスキル2
            if (mMonster.SkillCategory2 != null && mMonster.SlotRank2 != null)
            {
                subSkillView.Sub2.gameObject.SetActive(true);
                subSkillView.Sub2.SetSlot(
                    (SkillCategory) mMonster.SkillCategory2,
                    (SlotRank) mMonster.SlotRank2,
                    monster.Sub2?.MSkillId);
            }
            else
            {
                subSkillView.Sub2.gameObject.SetActive(false);
            }
            
            //サブスキル3
            if (mMonster.SkillCategory3 != null && mMonster.SlotRank3 != null)
            {
                subSkillView.Sub3.gameObject.SetActive(true);
                subSkillView.Sub3.SetSlot(
                    (SkillCategory) mMonster.SkillCategory3,
                    (SlotRank) mMonster.SlotRank3,
                    monster.Sub3?.MSkillId);
            }
            else
            {
                subSkillView.Sub3.gameObject.SetActive(false);
            }
		}

        /// <summary>
        /// Inspector group for the name text, the level text and the rarity images.
        /// </summary>
        [System.Serializable]
        private class BasicViewStatus
        {
            public Text NameText;
            public Text LevelText;
            /// <summary>
            /// One image per rarity step, in order; ShowMonsterData indexes it from 0.
            /// </summary>
            public Image[] Rarities;
        }

        [System.Serializable]
        private class NativeSkillView
        {
            public ItemIcon Native;
        }

        /// <summary>
        /// Inspector group for the sub skill slots and evolution markers; Evolutions is walked by
        /// index and compared against Rarity and CurrentEvolution.
        /// </summary>
        [System.Serializable]
        private class SubSkillView
        {
            /// <summary>
            /// サブスキル1
            /// </summary>
            public global::SkillSlot Sub1;
            
            /// <summary>
            /// サブスキル2
            /// </summary>
            public global::SkillSlot Sub2;
            
            /// <summary>
            /// サブスキル3
            /// </summary>
            public global::SkillSlot Sub3;
            
            /// <summary>
            /// 進化度
            /// </summary>
            public Image[] Evolutions;
            
            /// <summary>
            /// 限界突破板
            /// </summary>
            public Image GenkaiEvolution;
            
            /// <summary>
            /// 変換対象になる四角形
            /// </summary>
            public Sprite OnEvolution;
            
            /// <summary>
            /// 変換対象でない四角形
            /// </summary>
            public Sprite OffEvolution;
        }
        
        /// <summary>
        /// Inspector group for the equipment icons; InitSprites holds the default sprites, with
        /// index 0 for the weapon skill, 1 for the weapon and 2 for the accessory.
        /// </summary>
        [System.Serializable]
        private class EquipViewStatus
        {
            public ItemIcon WeaponSkill;
            public ItemIcon Weapon;
            public ItemIcon Accessory;
            public Sprite[] InitSprites;
        }
    }
}
