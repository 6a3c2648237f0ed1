using UnityEngine;
using Otogi.ApiClients;

namespace Otogi
{
	public static class MSkillModelExtensions
	{
		public static Color GetSkillCateogryColor(this SkillCategory skillCategory)
		{
			switch (skillCategory)
			{
				case SkillCategory.ATTACK:
					return Color.red;
				case SkillCategory.DFENSE:
					return Color.blue;
				case SkillCategory.BUFF:
					return new Color(163f / 255f, 58f / 255f, 255f / 255f);
				case SkillCategory.DEBUFF:
					return new Color(255f / 255f, 48f / 255f, 255f / 255f);
				case SkillCategory.RECOVERY:
					return Color.green;
				default:
					return Color.white;
			}
		}
	}
}
