/*
 * Displays one skill slot: the slot rank as text, and an image tinted by skill category from a
 * colour table shared by all instances.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Albevio.ApiClients;
using SkillCategory = Lanvinex.BattleEngine.Models.SkillCategory;

namespace Albevio
{
	public class SkillSlotIcon : MonoBehaviour
	{
		private static readonly Dictionary<SkillCategory, Color> categoryColorDict = new Dictionary<SkillCategory, Color>()
		{
			{SkillCategory.Attack, Color.red},
			{SkillCategory.Heal, new Color(1, 0, 1)},
			{SkillCategory.Passive, Color.green},
			{SkillCategory.Boths, Color.blue},
			{SkillCategory.Support, Color.cyan}
		};

		[SerializeField]
		private Image categoryImage = null;

		[SerializeField]
		private Text rankLabel = null;

		public void Set(SkillCategory category, SlotRank rank)
		{
			rankLabel.text = rank.ToString();
			// Throws KeyNotFoundException for any category missing from the five-entry table.
			categoryImage.color = categoryColorDict[category];
		}
	}
}
