namespace Lanvinex.BattleEngine.Models
{
	/// <summary>
	/// モンスターのステータス。
	/// </summary>
	public class Status
	{
		/// <summary>
		/// クリティカル頻度
		/// </summary>
		public int Critical
		{
			get;
			set;
		}

		/// <summary>
		/// 防御
		/// </summary>
		public int Defence
		{
			get;
			set;
		}

		/// <summary>
		/// 回復アップ
		/// </summary>
		public int Heal
		{
			get;
			set;
		}

		/// <summary>
		/// 現在HP。死亡してたら0。
		/// </summary>
		public long HP
		{
			get;
			set;
		}

		/// <summary>
		/// 魔法攻撃
		/// </summary>
		public int Magic
		{
			get;
			set;
		}

		/// <summary>
		/// 物理攻撃
		/// </summary>
		public int Offence
		{
			get;
			set;
		}

		/// <summary>
		/// 速度
		/// </summary>
		public int Speed
		{
			get;
			set;
		}
	}
}
