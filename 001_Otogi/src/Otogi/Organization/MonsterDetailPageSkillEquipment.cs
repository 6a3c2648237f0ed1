/*
 * Creates seven small icons at serialized anchor transforms and keeps them in step with the detail
 * page's selected party member. The seven are the native skill, three sub-skill slots, the weapon
 * skill, the weapon and the accessory. Clicking a sub-skill, weapon or accessory icon asks the
 * OrganizationScene to change to the equipment page for that target, using the selected member's
 * position. Awake creates every icon before it subscribes to the selection, so the selection
 * callback never runs before the icons exist.
 */
using System.Linq;
using System.Threading.Tasks;
using Otogi.Models;
using UniRx;
using UnityEngine;

namespace Otogi.Organization
{
	public class MonsterDetailPageSkillEquipment : MonoBehaviour
	{
		private SmallSizeIcon accessoryIcon;

		private OrganizationMonsterDetailPage organizationMonsterDetailPage;

		private OrganizationScene organizationScene;

		private SmallSizeIcon nativeSkillIcon;

		[SerializeField]
		private Transform nativeSkillIconPosition;

		private SmallSizeIcon subSkill1Icon;

		[SerializeField]
		private Transform subSkill1IconPosition;

		private SmallSizeIcon subSkill2Icon;

		[SerializeField]
		private Transform subSkill2IconPosition;

		private SmallSizeIcon subSkill3Icon;

		[SerializeField]
		private Transform subSkill3IconPosition;

		private SmallSizeIcon weaponSkillIcon;

		[SerializeField]
		private Transform weaponSkillIconPosition;

		private SmallSizeIcon weaponIcon;

		[SerializeField]
		private Transform weaponIconPosition;

		[SerializeField]
		private Transform accessoryIconPosition;

		private void Awake()
		{
			// FindObjectOfType searches every loaded object. The detail page, by contrast, is
			// looked up only among this object's ancestors.
			organizationScene = FindObjectOfType<OrganizationScene>();
			organizationMonsterDetailPage = gameObject.FindObjectOfTypeFromAncestors<OrganizationMonsterDetailPage>();
			nativeSkillIcon = SingletonMonoBehaviour<IconCreator>.Instance.CreateSmallSizeIcon(nativeSkillIconPosition);
			subSkill1Icon = SingletonMonoBehaviour<IconCreator>.Instance.CreateSmallSizeIcon(subSkill1IconPosition);
			subSkill2Icon = SingletonMonoBehaviour<IconCreator>.Instance.CreateSmallSizeIcon(subSkill2IconPosition);
			subSkill3Icon = SingletonMonoBehaviour<IconCreator>.Instance.CreateSmallSizeIcon(subSkill3IconPosition);
			weaponSkillIcon = SingletonMonoBehaviour<IconCreator>.Instance.CreateSmallSizeIcon(weaponSkillIconPosition);
			weaponIcon = SingletonMonoBehaviour<IconCreator>.Instance.CreateSmallSizeIcon(weaponIconPosition);
			accessoryIcon = SingletonMonoBehaviour<IconCreator>.Instance.CreateSmallSizeIcon(accessoryIconPosition);
			// Stretch each new icon to fill the anchor transform it was created under.
			nativeSkillIcon.FitParentBounds();
			subSkill1Icon.FitParentBounds();
			subSkill2Icon.FitParentBounds();
			subSkill3Icon.FitParentBounds();
			weaponSkillIcon.FitParentBounds();
			weaponIcon.FitParentBounds();
			accessoryIcon.FitParentBounds();

			// The native skill and weapon skill icons get no click handler. Only these five
			// equippable slots lead to the equipment page.
			subSkill1Icon.OnClick().Subscribe(async _ => await ChangeMonsterEquipmentPage(OrganizationEquipmentTarget.SubSkill1));
			subSkill2Icon.OnClick().Subscribe(async _ => await ChangeMonsterEquipmentPage(OrganizationEquipmentTarget.SubSkill2));
			subSkill3Icon.OnClick().Subscribe(async _ => await ChangeMonsterEquipmentPage(OrganizationEquipmentTarget.SubSkill3));
			weaponIcon.OnClick().Subscribe(async _ => await ChangeMonsterEquipmentPage(OrganizationEquipmentTarget.Weapon));
			accessoryIcon.OnClick().Subscribe(async _ => await ChangeMonsterEquipmentPage(OrganizationEquipmentTarget.Accessory));

			// A null selection, or one without a UParty, is dropped here. The icons then keep
			// showing the previous monster.
			organizationMonsterDetailPage.SelectedUParty.Where(up => up?.UParty != null)
				.Subscribe(uParty =>
				{
					var uMonster = uParty.UParty.UMonster;

					nativeSkillIcon.SetupMSkill(uMonster.Native.MSkill);
					var subSkillIcons = new[] { subSkill1Icon, subSkill2Icon, subSkill3Icon };

					// Zip stops at the shortest of the three sequences. For example, if
					// GetSubSkillSlotInfos yields two entries, only subSkill1Icon and
					// subSkill2Icon are set, and subSkill3Icon keeps whatever it showed for the
					// previous selection.
					foreach (var (slot, uSkill, skillView) in uMonster.MMonster.GetSubSkillSlotInfos()
						.Zip(uMonster.GetSubUSkills(),
							(slot, uSkill) => (slot, uSkill))
						.Zip(subSkillIcons, (zip, skillView) => (zip.slot, zip.uSkill, skillView))
						.ToArray())
					{
						// An equipped skill wins. Without one, a non-null slot info is shown as an
						// open slot, and a null slot info as an empty slot.
						if (uSkill != null)
						{
							skillView.SetupMSkill(uSkill.MSkill);
						}
						else if (slot != null)
						{
							skillView.SetupSkillSlot(slot);
						}
						else
						{
							skillView.SetupEmptySkillSlot();
						}
					}

					// The null-conditional chain gives null when there is no weapon, or when the
					// weapon's master data has no skill. In that case the icon is deactivated
					// rather than left showing the last monster's skill.
					var weaponSkill = uMonster.UWeapon?.MWeapon?.MSkill;

					if (weaponSkill != null)
					{
						weaponSkillIcon.gameObject.SetActive(true);
						weaponSkillIcon.SetupMSkill(weaponSkill);
					}
                    else
					{
						weaponSkillIcon.gameObject.SetActive(false);
					}

					// Unlike the weapon skill icon, the weapon and accessory icons stay active.
					// They show a slot placeholder when nothing is equipped.
					if (uMonster.UWeapon != null)
					{
						weaponIcon.SetupUWeapon(uMonster.UWeapon, true);
					}
					else
					{
						weaponIcon.SetupWeaponSlot();
					}

					if (uMonster.UAccessory != null)
					{
						accessoryIcon.SetupUAccessory(uMonster.UAccessory);
					}
					else
					{
						accessoryIcon.SetupAccessorySlot();
					}
                });
		}

		/// <summary>
		/// Reads the page's selection and the scene's current category id at click time, not at
		/// subscription time. It returns the scene's Task directly.
		/// </summary>
		private Task ChangeMonsterEquipmentPage(OrganizationEquipmentTarget organizationEquipmentTarget)
		{
			return organizationScene.ChangeMonsterEquipmentPage(organizationScene.CurrentUPartyCategoryId,
				organizationMonsterDetailPage.SelectedUParty.Value.Position, organizationEquipmentTarget);
		}
	}
}
