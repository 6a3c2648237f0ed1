namespace Lanvinex.BattleEngine.Models
{
	/// <summary>
	/// スキルの変化条件
	/// </summary>
	public class SkillMutation
	{
		/// <summary>
		/// スキルID
		/// </summary>
		public int SkillId
		{
			get;
			set;
		}

		/// <summary>
		/// 確率[%]
		/// </summary>
		public int Probability
		{
			get;
			set;
		}

		/// <summary>
		/// 変化前のスキルが持っている必要のある効果
		/// </summary>
		public SkillEffectTypes? RequiredEffect
		{
			get;
			set;
		}
	}
}
