namespace Lanvinex.BattleEngine.Models
{
	/// <summary>
	/// ウェーブ情報
	/// </summary>
	public class WaveView
	{
		/// <summary>
		/// 番号
		/// </summary>
		public int WaveNumber
		{
			get;
			set;
		}

		/// <summary>
		/// ボス戦か
		/// </summary>
		public bool HasBoss
		{
			get;
			set;
		}
	}
}
