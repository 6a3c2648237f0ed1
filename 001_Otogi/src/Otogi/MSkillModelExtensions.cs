/*
 * Maps a battle skill category to the tint used for skill icons.
 */
using UnityEngine;
using Otogi.ApiClients;
using SkillCategory = Lanvinex.BattleEngine.Models.SkillCategory;

namespace Otogi
{
	public static class MSkillModelExtensions
	{
		public static Color GetSkillCateogryColor(this SkillCategory skillCategory)
		{
			switch (skillCategory)
			{
				case SkillCategory.Attack:
					return Color.red;
				case SkillCategory.Boths:
					return Color.blue;
				case SkillCategory.Support:
					// Channels are written on the 0–255 scale and divided by 255 because Unity's
					// Color takes 0–1 values, e.g. 163/255 ≈ 0.64.
					return new Color(163f / 255f, 58f / 255f, 255f / 255f);
				case SkillCategory.SupportMagical:
					return new Color(255f / 255f, 48f / 255f, 255f / 255f);
				case SkillCategory.Heal:
					return Color.green;
				// Any other category falls back to white.
				default:
					return Color.white;
			}
		}
	}
}
