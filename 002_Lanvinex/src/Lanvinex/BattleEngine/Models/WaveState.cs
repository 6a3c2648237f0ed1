namespace Lanvinex.BattleEngine.Models
{
	/// <summary>
	/// ウェーブの状態
	/// </summary>
	public class WaveState
	{
		/// <summary>
		/// モンスター
		/// </summary>
		public MonsterState[] Monsters
		{
			get;
			set;
		}
	}
}
