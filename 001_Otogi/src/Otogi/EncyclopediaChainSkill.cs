/*
 * Fills an encyclopedia panel with up to three chain skills for one spirit. Setup takes the
 * highest-Id master spirit whose root id matches the viewed id. It collects the chain skill ids
 * held in the view object's first three skill slots. For each of that spirit's three skill ids, it
 * shows or hides a slot and marks the slot released when the id was collected. The skill name is
 * shown only for released slots.
 */
using System.Collections.Generic;
using System.Linq;
using Otogi.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
	public class EncyclopediaChainSkill : EncyclopediaData
	{
		/// <summary>
		/// Holds one slot's inspector-set image, its two sprites and its name label; IsReleased
		/// keeps the last SetReleased value so Setup can branch on it.
		/// </summary>
		[System.Serializable]
		private class ChainSkill
		{
			[SerializeField]
			private Image chainSkillImage;

			[SerializeField]
			private Sprite normalSprite;

			[SerializeField]
			private Sprite noReleasedSprite;

			[SerializeField]
			private Text skillNameLabel;

			public bool IsReleased { get; private set; }

			public void SetActive(bool value)
			{
				chainSkillImage.gameObject.SetActive(value);
			}

			public void SetReleased(bool isReleased)
			{
				IsReleased = isReleased;
				// Locked slots show noReleasedSprite instead of the normal one.
				chainSkillImage.sprite = (isReleased ? normalSprite : noReleasedSprite);
			}

			public void SetSkillName(string skillName)
			{
				skillNameLabel.text = skillName;
			}
		}

		[SerializeField]
		private ChainSkill[] chainSkills;

		public override void Setup(EncyclopediaViewBase.EncyclopediaViewObject encyclopediaViewObject)
		{
			MasterDataManager instance = MasterDataManager.Instance;
			// Sorting by Id descending makes FirstOrDefault return the highest-Id spirit sharing
			// this root.
			MSpirit mSpirit = (from ms in instance.MSpirits
				where ms.RootMSpiritId == encyclopediaViewObject.Id
				orderby ms.Id descending
				select ms).FirstOrDefault();
			int[] chainSkillIds = CreateChainSkillIds(encyclopediaViewObject.SkillSlots);
			chainSkills[0].SetActive(mSpirit.MSkillId1.HasValue);
			// A missing skill id becomes 0, so it counts as released only if some slot holds chain
			// id 0; e.g. MSkillId1 5 with ids [5, 9] is released.
			chainSkills[0].SetReleased(chainSkillIds.Contains(mSpirit.MSkillId1 ?? 0));
			if (chainSkills[0].IsReleased)
			{
				// The name falls back to empty when no master skill has that Id.
				chainSkills[0].SetSkillName((from ms in instance.MSkills
					where ms.Id == (mSpirit.MSkillId1 ?? 0)
					select ms).FirstOrDefault()?.Name ?? string.Empty);
			}
			else
			{
				chainSkills[0].SetSkillName(string.Empty);
			}
			chainSkills[1].SetActive(mSpirit.MSkillId2.HasValue);
			chainSkills[1].SetReleased(chainSkillIds.Contains(mSpirit.MSkillId2 ?? 0));
			if (chainSkills[1].IsReleased)
			{
				chainSkills[1].SetSkillName((from ms in instance.MSkills
					where ms.Id == (mSpirit.MSkillId2 ?? 0)
					select ms).FirstOrDefault()?.Name ?? string.Empty);
			}
			else
			{
				chainSkills[1].SetSkillName(string.Empty);
			}
			chainSkills[2].SetActive(mSpirit.MSkillId3.HasValue);
			chainSkills[2].SetReleased(chainSkillIds.Contains(mSpirit.MSkillId3 ?? 0));
			if (chainSkills[2].IsReleased)
			{
				chainSkills[2].SetSkillName((from ms in instance.MSkills
					where ms.Id == (mSpirit.MSkillId3 ?? 0)
					select ms).FirstOrDefault()?.Name ?? string.Empty);
			}
			else
			{
				chainSkills[2].SetSkillName(string.Empty);
			}
		}

		/// <summary>
		/// Reads the first three slots in order and skips null ids, so null, 7, 3 gives [7, 3]; the
		/// array needs at least three entries.
		/// </summary>
		private int[] CreateChainSkillIds(EncyclopediaSkillObject[] skillSlots)
		{
			List<int> list = new List<int>();
			if (skillSlots[0].ChainSkillId.HasValue)
			{
				list.Add(skillSlots[0].ChainSkillId.Value);
			}
			if (skillSlots[1].ChainSkillId.HasValue)
			{
				list.Add(skillSlots[1].ChainSkillId.Value);
			}
			if (skillSlots[2].ChainSkillId.HasValue)
			{
				list.Add(skillSlots[2].ChainSkillId.Value);
			}
			return list.ToArray();
		}
	}
}
