/*
 * One cell of the encyclopedia list. Initialize turns a master data record into an icon and a view
 * object that holds the fields the detail views display, then makes the cell clickable only when
 * the entry is owned. The list's category decides which record type is read; for Equipment, the
 * record's own type, Weapon or Accessory, decides. A click reports the entry id through the given
 * callback, stores the view object as the panel manager's selection and asks the manager to open
 * its view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using Otogi.Models;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class EncyclopediaListCell : MonoBehaviour
    {
        /// <summary>
        /// Input for one cell. MasterData must be the record type that matches the category passed
        /// to Initialize, and Owned decides whether the cell can be pressed.
        /// </summary>
        public class EncyclopediaObjectData
        {
            public EncyclopediaType EncyclopediaType { get; set; }
            public int Id { get; set; }
            public bool Owned { get; set; }
            public object MasterData { get; set; }
            public List<EncyclopediaEvolutionObject> EvolutionIdList { get; set; }
        }

        /// <summary>
        /// One stage of an evolution line and whether the player owns it; it is passed unchanged
        /// into the view object.
        /// </summary>
        public class EncyclopediaEvolutionObject
        {
            public int Id { get; set; }
            public bool Owned { get; set; }
        }

        [SerializeField] private ItemIcon cellImage;
        [SerializeField] private GameObject selectImage;
        [SerializeField] private Button cellButton;

        /// <summary>
        /// Built by Initialize, so Id has a value only after Initialize has run.
        /// </summary>
        private EncyclopediaViewBase.EncyclopediaViewObject encyclopediaViewObject;
        public int Id => encyclopediaViewObject.Id;

        public void Initialize(EncyclopediaType encyclopediaType, EncyclopediaObjectData obj, Action<int> clickAction)
        {
            var masterDataManager = MasterDataManager.Instance;
            // The outer switch reads the category argument, not obj.EncyclopediaType. Each case
            // casts MasterData with as and then reads members of the result, so the record must
            // match the category.
            switch (encyclopediaType)
            {
                // Characters show their maximum-level stats and their leader skill. Their three
                // skill slots are built from each skill category and slot rank, and NativeSkillId
                // is left null.
                case EncyclopediaType.Chara:
                    var m = obj.MasterData as MMonster;
                    cellImage.SetItem(ItemType.Monster, m.Id);
                    encyclopediaViewObject = new EncyclopediaViewBase.EncyclopediaViewObject
                    {
                        EncyclopediaType = encyclopediaType,
                        Id = m.Id,
                        EvolutionObjectList = obj.EvolutionIdList,
                        Name = m.Name,
                        Rarity = (int) m.Rarity,
                        MaxLevel = m.MaxLevel,
                        Status = new EncyclopediaViewBase.EncyclopediaStatusObject
                        {
                            Hp = m.LevelStatus.MaxHp,
                            Offence = m.LevelStatus.MaxOffence,
                            Deffence = m.LevelStatus.MaxDefence,
                            Magic = m.LevelStatus.MaxMagic,
                            Heal = m.LevelStatus.MaxHeal,
                            Speed = m.LevelStatus.MaxSpeed,
                        },
                        LeaderSkillName = m.MLeaderSkill.Name,
                        LeaderSkillDescription = m.MLeaderSkill.Description,
                        NativeSkillId = null,
                        SkillSlots = new[]
                        {
                            new EncyclopediaSkillObject((int?) m.SkillCategory1, (int?) m.SlotRank1),
                            new EncyclopediaSkillObject((int?) m.SkillCategory2, (int?) m.SlotRank2),
                            new EncyclopediaSkillObject((int?) m.SkillCategory3, (int?) m.SlotRank3)
                        },
                        Description = m.Description
                    };

                    break;
                // The root spirit id, not the record's own id, is used for both the icon and the
                // view Id, and the icon is drawn as a Monster item.
                case EncyclopediaType.Spirit:
                    var s = obj.MasterData as MSpirit;
                    cellImage.SetItem(ItemType.Monster, s.RootMSpiritId);
                    // The spirit's passive skill is looked up in the skill master by id, and its
                    // name and description fill the leader skill fields. FirstOrDefault takes the
                    // first matching skill.
                    var skill = masterDataManager.MSkills
                        .Where(ms => ms.Id == s.MPassiveSkillId)
                        .FirstOrDefault();
                    // Spirit skill slots carry skill ids, whereas character slots carry a category
                    // and a rank.
                    encyclopediaViewObject = new EncyclopediaViewBase.EncyclopediaViewObject
                    {
                        EncyclopediaType = encyclopediaType,
                        Id = s.RootMSpiritId,
                        EvolutionObjectList = obj.EvolutionIdList,
                        Name = s.Name,
                        Rarity = (int) s.Rarity,
                        MaxLevel = s.MaxLevel,
                        Status = new EncyclopediaViewBase.EncyclopediaStatusObject
                        {
                            Hp = s.LevelStatus.MaxHp,
                            Offence = s.LevelStatus.MaxOffence,
                            Deffence = s.LevelStatus.MaxDefence,
                            Magic = s.LevelStatus.MaxMagic,
                            Heal = s.LevelStatus.MaxHeal,
                            Speed = s.LevelStatus.MaxSpeed,
                        },
                        LeaderSkillName = skill.Name,
                        LeaderSkillDescription = skill.Description,
                        SkillSlots = new[]
                        {
                            new EncyclopediaSkillObject(null, null, s.MSkillId1),
                            new EncyclopediaSkillObject(null, null, s.MSkillId2),
                            new EncyclopediaSkillObject(null, null, s.MSkillId3),
                        },
                        Description = s.Description
                    };

                    break;
                case EncyclopediaType.Equipment:
                    // Equipment covers two record types, so the inner switch reads the record's
                    // own type. Any other type assigns nothing, and the view object from an
                    // earlier call, or null, stays in place.
                    switch (obj.EncyclopediaType)
                    {
                        case EncyclopediaType.Weapon:
                            // The view object's type is Weapon, not the Equipment category, and a
                            // missing RootMonsterId becomes 0 in WeaponCharaId.
                            var weapon = obj.MasterData as MWeapon;
                            cellImage.SetItem(ItemType.Weapon, weapon.Id);
                            encyclopediaViewObject = new EncyclopediaViewBase.EncyclopediaViewObject
                            {
                                EncyclopediaType = obj.EncyclopediaType,
                                Id = weapon.Id,
                                WeaponCharaId = weapon.RootMonsterId ?? 0,
                                Name = weapon.Name,
                                Rarity = (int) weapon.Rarity,
                                Status = new EncyclopediaViewBase.EncyclopediaStatusObject
                                {
                                    Hp = weapon.Status.Hp,
                                    Offence = weapon.Status.Offence,
                                    Deffence = weapon.Status.Defence,
                                    Magic = weapon.Status.Magic,
                                    Heal = weapon.Status.Heal,
                                    Speed = weapon.Status.Speed,
                                },
                                Description = weapon.Description,
                                NativeSkillId = weapon.MSkillId
                            };

                            break;
                        case EncyclopediaType.Accessory:
                            // Accessories add eight resistances, each null counted as 0, and set
                            // no skill fields.
                            var accessory = obj.MasterData as MAccessory;
                            cellImage.SetItem(ItemType.Accessory, accessory.Id);

                            encyclopediaViewObject = new EncyclopediaViewBase.EncyclopediaViewObject
                            {
                                EncyclopediaType = obj.EncyclopediaType,
                                Id = accessory.Id,
                                Name = accessory.Name,
                                Rarity = (int) accessory.Rarity,
                                Status = new EncyclopediaViewBase.EncyclopediaStatusObject
                                {
                                    Hp = accessory.Status.Hp,
                                    Offence = accessory.Status.Offence,
                                    Deffence = accessory.Status.Defence,
                                    Magic = accessory.Status.Magic,
                                    Heal = accessory.Status.Heal,
                                    Speed = accessory.Status.Speed,
                                },
                                Regist = new EncyclopediaViewBase.EncyclopediaRegistObject
                                {
                                    Poison = accessory.ResistGroup.Poison ?? 0,
                                    Paralysis = accessory.ResistGroup.Paralysis ?? 0,
                                    Confusion = accessory.ResistGroup.Confusion ?? 0,
                                    Dazzle = accessory.ResistGroup.Dazzle ?? 0,
                                    Curse = accessory.ResistGroup.Curse ?? 0,
                                    Seal = accessory.ResistGroup.Seal ?? 0,
                                    Rest = accessory.ResistGroup.Rest ?? 0,
                                    Sleeping = accessory.ResistGroup.Sleeping ?? 0,
                                },
                                Description = accessory.Description
                            };
                            break;
                    }

                    break;
                // Items, materials and food need only an icon, a name and a description. Items
                // take the view Id from obj.Id, while their icon uses the record's Id.
                case EncyclopediaType.Item:
                    var item = obj.MasterData as MItem;
                    cellImage.SetItem(ItemType.Item, item.Id);
                    encyclopediaViewObject = new EncyclopediaViewBase.EncyclopediaViewObject()
                    {
                        EncyclopediaType = obj.EncyclopediaType,
                        Id = obj.Id,
                        Name = item.Name,
                        Description = item.Description
                    };
                    break;
                case EncyclopediaType.Material:
                    var material = obj.MasterData as MMaterial;
                    cellImage.SetItem(ItemType.Material, material.Id);
                    encyclopediaViewObject = new EncyclopediaViewBase.EncyclopediaViewObject()
                    {
                        EncyclopediaType = obj.EncyclopediaType,
                        Id = material.Id,
                        Name = material.Name,
                        Description = material.Description
                    };

                    break;
                // Food sets its type to Food directly, whereas items and materials copy
                // obj.EncyclopediaType.
                case EncyclopediaType.Food:
                    var food = obj.MasterData as MFood;
                    cellImage.SetItem(ItemType.Food, food.Id);
                    encyclopediaViewObject = new EncyclopediaViewBase.EncyclopediaViewObject()
                    {
                        EncyclopediaType = EncyclopediaType.Food,
                        Id = food.Id,
                        Name = food.Name,
                        Description = food.Description
                    };
                    break;
            }

            // Unowned cells stay visible but cannot be pressed, and they get no click handler.
            cellButton.interactable = obj.Owned;
            if (obj.Owned)
            {
                // Clearing runtime listeners first means handlers from an earlier Initialize of
                // this cell that were registered on onClick stop firing.
                cellButton.onClick.RemoveAllListeners();
                cellButton.OnClickAsObservableWithEffect().Subscribe(_ =>
                {
                    // The callback gets the view Id, which for spirits is the root spirit id.
                    // Storing the selection on the manager before OpenView also lets the footer's
                    // Update enable the detail button.
                    clickAction(encyclopediaViewObject.Id);
                    SingletonMonoBehaviour<EncyclopediaPanelManager>.Instance.EncyclopediaViewObject =
                        encyclopediaViewObject;
                    SingletonMonoBehaviour<EncyclopediaPanelManager>.Instance.OpenView(encyclopediaViewObject);
                }).AddTo(this);
            }
        }

        /// <summary>
        /// Only toggles the highlight image; the cell keeps no selection state of its own.
        /// </summary>
        public void SelectCell(bool isSelect)
        {
            selectImage.SetActive(isSelect);
        }
    }
}
