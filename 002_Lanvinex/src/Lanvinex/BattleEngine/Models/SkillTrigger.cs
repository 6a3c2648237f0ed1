namespace Lanvinex.BattleEngine.Models
{
	/// <summary>
	/// スキルの条件指定データ
	/// </summary>
	public class SkillTrigger
	{
		/// <summary>
		/// 種類
		/// </summary>
		public SkillTriggerConditions Condition
		{
			get;
			set;
		}

		/// <summary>
		/// 値
		/// </summary>
		/// <remarks>
		/// <para>効果の種別に応じて解釈する。</para>
		/// </remarks>
		public int? Value
		{
			get;
			set;
		}

		/// <summary>
		/// 効果の種別に応じて解釈するフラグ
		/// </summary>
		/// <remarks>
		/// <para>効果の種別に応じて解釈する。</para>
		/// </remarks>
		public int? Flags
		{
			get;
			set;
		}
	}
}
