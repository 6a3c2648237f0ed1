/*
 * Fills the status panel from the detail page's selected party member each time that selection
 * changes. The panel shows name, level, rarity icons, six status values, and the leader skill's
 * name and description. The lock and SD-change buttons only open an OK dialog with a fixed
 * message. Rarity icons are destroyed and rebuilt on every update rather than reused.
 */
using Otogi.ApiClients;
using Otogi.Models;
using UniRx;
using Unity.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Organization
{
	public class MonsterDetailPageStatus : MonoBehaviour
	{
		private OrganizationMonsterDetailPage organizationMonsterDetailPage;

		[SerializeField]
		private Text monsterNameText;

		[SerializeField]
		private Text levelText;

		[SerializeField]
		private Transform rarityIconParent;

		[SerializeField]
		private GameObject rarityIconPrefab;

		[SerializeField]
		private Text defenceText;

		[SerializeField]
		private Text healText;

		[SerializeField]
		private Text hpText;

		[SerializeField]
		private Text magicText;

		[SerializeField]
		private Text offenceText;

		[SerializeField]
		private Text speedText;

		[SerializeField]
		private Text leaderSkillNameText;

		[SerializeField]
		private Text leaderSkillDescriptionText;

		[SerializeField]
		private Button lockButton;

		[SerializeField]
		private Button sdChangeButton;

		private void Awake()
		{
			organizationMonsterDetailPage = gameObject.FindObjectOfTypeFromAncestors<OrganizationMonsterDetailPage>();
			// Null selections, or selections without a UParty, are filtered out, so the previous
			// monster's values stay on screen.
			organizationMonsterDetailPage.SelectedUParty
				.Where(up => up?.UParty != null)
				.Subscribe(uParty =>
				{
					var uMonster = uParty.UParty.UMonster;
					var mMonster = uMonster.MMonster;

					monsterNameText.text = mMonster.Name;
					levelText.text = uMonster.Level.ToString();
					UpdateRarityIcon(mMonster.Rarity);
					defenceText.text = uMonster.Status.Defence.ToString();
					healText.text = uMonster.Status.Heal.ToString();
					hpText.text = uMonster.Status.Hp.ToString();
					magicText.text = uMonster.Status.Magic.ToString();
					offenceText.text = uMonster.Status.Offence.ToString();
					speedText.text = uMonster.Status.Speed.ToString();
					leaderSkillNameText.text = mMonster.MLeaderSkill.Name;
					leaderSkillDescriptionText.text = mMonster.MLeaderSkill.Description;
				});

			lockButton.OnClickAsObservableWithEffect().Subscribe(_ =>
				Dialog.Show<OKDialog>(new OKDialog.Arguments("目前未有鎖定功能。")));

			sdChangeButton.OnClickAsObservableWithEffect().Subscribe(_ =>
				Dialog.Show<OKDialog>(new OKDialog.Arguments("目前未有SD變更功能。")));
		}

		private void UpdateRarityIcon(Rarity rarity)
		{
			// ToArray takes a snapshot of the children before destroying them. Unity's Destroy is
			// deferred to the end of the frame, so the old icons still exist while the new ones
			// are added.
			foreach (var item in rarityIconParent.gameObject.Children().ToArray())
			{
				Destroy(item);
			}

			// The enum's integer value is the icon count. For example, a rarity whose underlying
			// value is 3 yields three prefab copies, and a value of 0 or less leaves the parent
			// empty.
			int iconCount = (int)rarity;

			for (int i = 0; i < iconCount; i++)
			{
				Instantiate(rarityIconPrefab, rarityIconParent);
			}
		}
	}
}
