/*
 * Shows the selected party member's monster description and puts a fixed notice in an OK dialog
 * when the voice button is pressed; the notice includes the monster's Id and Name.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Organization
{
	public class DungeonMonsterDetailPageProfile : MonoBehaviour
	{
		[SerializeField]
		private Text profileText;

		[SerializeField]
		private Button voiceButton;

		private OrganizationMonsterDetailPage organizationMonsterDetailPage;

		private void Awake()
		{
			// The page must be an ancestor of this object. It is found once here because both
			// subscriptions below read from it.
			organizationMonsterDetailPage = gameObject.FindObjectOfTypeFromAncestors<OrganizationMonsterDetailPage>();
			organizationMonsterDetailPage.SelectedUParty
				.Where(up => up?.UParty != null)
				.Subscribe(uParty =>
				{
					var mMonster = uParty.UParty.UMonster.MMonster;
					profileText.text = mMonster.Description;
				});

			voiceButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				var mMonster = organizationMonsterDetailPage.SelectedUParty.Value.UParty.UMonster.MMonster;
				Dialog.Show<OKDialog>(new OKDialog.Arguments($"還未有聲音播放功能。\nMMonsterId={mMonster.Id}, MMonsterName={mMonster.Name}"));
			});
		}
	}
}
