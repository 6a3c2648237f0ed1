/*
 * Fills a scrolling list with weapon, accessory or skill cells and keeps each cell's highlight in
 * step with the status panel's SelectUId. SetContent gives the data to the respond component along
 * with a callback for each cell. The callback links the cell to the shared status and character
 * panels, then sets its icon, level, action and highlight. InitContent resets the content's
 * minimum size and clears the list. RefreshContent re-renders the cells, then turns every
 * highlight off.
 */
using Otogi.ApiClients;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Otogi
{
    public class OrganizationDungeonEquipmentListPanel : MonoBehaviour
    {
        [SerializeField]
        RespondToLayoutElement respond;
        [SerializeField]
        LayoutElement contentLayoutElement;
        [SerializeField]
        OrganizationDungeonEquipmentStatus organizationEquipmentStatus;
        [SerializeField]
        OrganizationDungeonEquipmentCharacters organizationEquipmentCharacters;

        public void InitContent()
        {
            // Setting both minimums to zero lets the content shrink when the list is emptied.
            contentLayoutElement.minWidth = 0;
            contentLayoutElement.minHeight = 0;

            respond.Clear();
        }

        public void RefreshContent()
        {
            respond.RefreshScrollContentData();
        
            // This expects every child of respond to carry an
            // OrganizationDungeonEquipmentCellData.
            foreach (Transform item in respond.transform)
            {
                item.GetComponent<OrganizationDungeonEquipmentCellData>().ChangeActiveSelectImage(false);
            }
        }

        /// <summary>
        /// T is not constrained. Each entry is cast with `as` to the view model that matches type,
        /// so the list's elements must match type.
        /// </summary>
        public void SetContent<T>(List<T> dataList, ItemType type, UMonsterDetailViewModel uMonster=null)
        {
            respond.Setting(dataList.ToArray(), (data,obj) => {
                var cellData = obj.GetComponent<OrganizationDungeonEquipmentCellData>();
                cellData.OrganizationEquipmentStatus = organizationEquipmentStatus;
                cellData.OrganizationEquipmentCharacters = organizationEquipmentCharacters;

                // A null entry becomes a removal cell: a blank skill icon with a rich-text label,
                // no level, and a false equipped flag.
                if (data == null)
                {
                    obj.GetComponent<ItemIcon>().SetNoneSprite(ItemType.Skill, iconText: "<size=14>移除</size>");
                    cellData.SetSkillLevel(null);
                    cellData.SetCellAction(data, type,false,true);
                    return;
                }

                switch (type)
                {
                    case ItemType.Weapon:
                        var weapon = data as UWeaponViewModel;
                        obj.GetComponent<ItemIcon>().SetItem(type, weapon.MWeaponId);
                        cellData.SetSkillLevel(null);
                        cellData.SetCellAction(weapon, type, false);
                        // The cell is highlighted only when its id equals the id currently
                        // selected in the status panel.
                        cellData.ChangeActiveSelectImage(organizationEquipmentStatus.SelectUId == weapon.Id);
                        break;
                    case ItemType.Accessory:
                        var accessory = data as UAccessoryViewModel;
                        obj.GetComponent<ItemIcon>().SetItem(type, accessory.MAccessoryId);
                        cellData.SetSkillLevel(null);
                        cellData.SetCellAction(accessory, type, false);
                        cellData.ChangeActiveSelectImage(organizationEquipmentStatus.SelectUId == accessory.Id);
                        break;
                    case ItemType.Skill:
                        var skill = data as USkillViewModel;
                        obj.GetComponent<ItemIcon>().SetItem(type, skill.MSkillId);
                        cellData.SetSkillLevel(skill.Level);
                        // Only skills compute an equipped flag, and this reads uMonster, so skill
                        // lists need a monster passed in.
                        cellData.SetCellAction(skill, type,EquipedCheck(skill, uMonster));
                        cellData.ChangeActiveSelectImage(organizationEquipmentStatus.SelectUId == skill.Id);
                        break;
                    default:
                        break;
                }
            });

            // Each refill returns the view to the top.
            respond.ScrollToTop();
        }

        /// <summary>
        /// Returns true when the skill's id matches the id in any of the monster's three sub slots;
        /// empty slots are skipped.
        /// </summary>
        bool EquipedCheck(USkillViewModel skill, UMonsterDetailViewModel uMonster)
        {
            if (uMonster.Sub1 != null&&uMonster.Sub1.Id==skill.Id)
            {
                return true;
            }
            if (uMonster.Sub2 != null && uMonster.Sub2.Id == skill.Id)
            {
                return true;
            }
            if (uMonster.Sub3 != null && uMonster.Sub3.Id == skill.Id)
            {
                return true;
            }
            return false;
        }


    }
}
