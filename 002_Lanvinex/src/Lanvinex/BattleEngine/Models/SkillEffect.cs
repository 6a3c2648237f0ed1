using System;
using Attribute = Lanvinex.BattleEngine.Models.Attribute;

namespace Lanvinex.BattleEngine.Models
{
	/// <summary>
	/// 効果データ
	/// </summary>
	public class SkillEffect
	{
		/// <summary>
		/// ID
		/// </summary>
		public int Id
		{
			get;
			set;
		}

		/// <summary>
		/// 順番
		/// </summary>
		public int Order
		{
			get;
			set;
		}

		/// <summary>
		/// スキルの参照
		/// </summary>
		public Skill SkillRef
		{
			get;
			set;
		}

		/// <summary>
		/// 効果タイプ
		/// </summary>
		public SkillEffectTypes SkillEffectType
		{
			get;
			set;
		}

		/// <summary>
		/// 効果の種類
		/// </summary>
		public SkillEffectModifiers SkillEffectModifier
		{
			get;
			set;
		}

		/// <summary>
		/// 属性
		/// </summary>
		public Attribute Attribute
		{
			get;
			set;
		}

		/// <summary>
		/// 倍率
		/// </summary>
		public float? Power
		{
			get;
			set;
		}

		/// <summary>
		/// 固定値
		/// </summary>
		public float? PowerFixed
		{
			get;
			set;
		}

		/// <summary>
		/// 確率
		/// </summary>
		public int Probability
		{
			get;
			set;
		}

		/// <summary>
		/// 回数
		/// </summary>
		public int EffectCount
		{
			get;
			set;
		}

		/// <summary>
		/// 有効範囲
		/// </summary>
		public SkillEffectRange EffectRange
		{
			get;
			set;
		}

		/// <summary>
		/// 有効範囲モード
		/// </summary>
		public SkillEffectRangeMode EffectRangeMode
		{
			get;
			set;
		}

		/// <summary>
		/// 有効範囲フラグ
		/// </summary>
		public int? EffectRangeFlags
		{
			get;
			set;
		}

		/// <summary>
		/// 持続時間
		/// </summary>
		public int? EffectDuration
		{
			get;
			set;
		}

		/// <summary>
		/// 効果時間のモード
		/// </summary>
		public SkillEffectDurationModes? SkillEffectDurationMode
		{
			get;
			set;
		}

		/// <summary>
		/// 威力追加条件
		/// </summary>
		public SkillEffectTypes? AdditionalPowerCondition
		{
			get;
			set;
		}

		/// <summary>
		/// 威力追加数
		/// </summary>
		public int? AdditionalPower
		{
			get;
			set;
		}

		/// <summary>
		/// エフェクトリソースの名前
		/// </summary>
		public string SkillEffectResourceName
		{
			get;
			set;
		}

		/// <summary>
		/// 効果フラグ
		/// </summary>
		public int EffectFlags
		{
			get;
			set;
		}

		/// <summary>
		/// アイコンリソース名
		/// </summary>
		public string IconResourceName
		{
			get;
			set;
		}

		/// <summary>
		/// 説明文
		/// </summary>
		public string CustomDescription
		{
			get;
			set;
		}

		/// <summary>
		/// 効果アイコンのフラグ
		/// </summary>
		public SkillEffectIconFlags IconFlags
		{
			get;
			set;
		}

		/// <summary>
		/// 効果値修正グループ
		/// </summary>
		public int? ModificationGroupId
		{
			get;
			set;
		}

		public override string ToString()
		{
			return string.Format("{0} {1}", SkillEffectType, SkillEffectModifier);
		}
	}
}
