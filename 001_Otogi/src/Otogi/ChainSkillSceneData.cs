/*
 * Fills one chain skill row with its level, name, description, label and progress toward the next
 * level. With no skill, the row shows its filter overlay and blanks every text. Otherwise,
 * progress is derived from the table of cumulative experience per level.
 */
using System.Linq;
using Otogi.ApiClients;
using Otogi.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
	public class ChainSkillSceneData : MonoBehaviour
	{
		[SerializeField]
		private Text levelText;
		[SerializeField]
		private Text descriptionText;
		[SerializeField]
		private Text nextLevelExpText;
		[SerializeField]
		private Text progressText;
		[SerializeField]
		private Text chainSkillNameText;

		[SerializeField]
		private Image progressBar;

		[SerializeField]
		private GameObject filter;

		public void ShowChainSKillStatus(MSkill mSkill, SpiritSkillViewModel3 progressData, MSpiritSkillLevelViewModel[] spiritSkillLevels, bool canUnlock = true)
		{
			// canUnlock only sets visibility; the contents are still filled in while the row is
			// hidden.
			gameObject.SetActive(canUnlock);
			if (mSkill == null)
			{
				filter.SetActive(true);
				levelText.text = string.Empty;
				descriptionText.text = string.Empty;
				chainSkillNameText.text = string.Empty;
				progressText.text = string.Empty;
				nextLevelExpText.text = string.Empty;
				progressBar.fillAmount = 0f;

				return;
			}

			filter.SetActive(false);
			levelText.text = $"{progressData.Level} {mSkill.Name}";
			descriptionText.text = mSkill.Description.ReplaceUnityTextNewReline();
			chainSkillNameText.text = mSkill.IconLabel.ReplaceUnityTextNewReline();

			//SpiritContentsのValueOfExpをMasterのExpで除算した結果を表示するゲージのFillAmountに設定した割合で表示する
			var currentSkillLevelData = spiritSkillLevels.Where(sl => sl.Level == progressData.Level).FirstOrDefault();
			var nextSkillLevelData = spiritSkillLevels.Where(sl => sl.Level == progressData.Level + 1).FirstOrDefault();
			if (nextSkillLevelData != null)
			{
				// Example: totals of 100 at the current level and 250 at the next, with experience
				// 160, give 60 / 150, 90 Exp remaining and a fill of 0.4.
				progressText.text = $"{progressData.Experience - currentSkillLevelData.TotalExperience} / {nextSkillLevelData.TotalExperience - currentSkillLevelData.TotalExperience}";
				nextLevelExpText.text = $"{nextSkillLevelData.TotalExperience - progressData.Experience} Exp";
				progressBar.fillAmount = (float)(progressData.Experience - currentSkillLevelData.TotalExperience) / (float)(nextSkillLevelData.TotalExperience - currentSkillLevelData.TotalExperience);
			}
			else
			{
				// No entry for the next level means the skill is at its cap, so the bar is shown
				// full.
				progressText.text = "MAX";
				nextLevelExpText.text = $"0 Exp";
				progressBar.fillAmount = 1f;
			}
		}
	}
}
