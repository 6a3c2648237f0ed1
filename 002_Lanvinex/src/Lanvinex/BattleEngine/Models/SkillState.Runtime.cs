namespace Lanvinex.BattleEngine.Models
{
	/// <summary>
	/// スキルの状態（ランタイムで変化していくもの）
	/// </summary>
	public partial class SkillState
	{
		/// <summary>
		/// エンティティID
		/// </summary>
		public int EntityId
		{
			get;
			set;
		}

		/// <summary>
		/// スキルID
		/// </summary>
		public int SkillId
		{
			get;
			set;
		}

		/// <summary>
		/// スキルの各パラメータを参照
		/// </summary>
		public Skill SkillRef
		{
			// Nothing ties SkillRef to SkillId, so whoever sets one keeps the other matching. The
			// same goes for OriginalSkillId and OriginalSkillRef.
			get;
			set;
		}

		/// <summary>
		/// 変化前のスキルID。
		/// </summary>
		public int? OriginalSkillId
		{
			get;
			set;
		}

		/// <summary>
		/// 変化前のスキルの各パラメータを参照
		/// </summary>
		public Skill OriginalSkillRef
		{
			get;
			set;
		}

		/// <summary>
		/// スキルが変化したかどうか
		/// </summary>
		public bool IsMutated
		{
			// Set on its own, since nothing here derives it from OriginalSkillId.
			get;
			set;
		}

		/// <summary>
		/// クールタイムの進行度
		/// </summary>
		public int CooltimeProgress
		{
			get;
			set;
		}

		/// <summary>
		/// 現在のクールタイム[ミリ秒]
		/// </summary>
		public int CurrentCooltimeMilliseconds
		{
			get;
			set;
		}

		/// <summary>
		/// 発動可能か
		/// </summary>
		public bool IsReady
		{
			get;
			set;
		}

		/// <summary>
		/// 装備位置
		/// </summary>
		public int SlotIndex
		{
			get;
			set;
		}

		/// <summary>
		/// 特殊スキルの種別
		/// </summary>
		public SpecialSkillTypes SpecialSkillType
		{
			get;
			set;
		}
	}
}
