using System;
using Lanvinex.BattleEngine.Models;

namespace Lanvinex.BattleEngine.Events
{
	/// <summary>
	/// オーラが消滅した
	/// </summary>
	public class AuraEndedEventArgs : EventArgs
	{
		/// <summary>
		/// オーラの対象モンスター
		/// </summary>
		public MonsterState Monster
		{
			get;
			set;
		}

		/// <summary>
		/// 効果時間が切れたオーラ
		/// </summary>
		public AuraState[] EndedAuras
		{
			get;
			set;
		}
	}
}
