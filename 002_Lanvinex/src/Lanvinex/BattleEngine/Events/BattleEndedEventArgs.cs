using System;
using Lanvinex.BattleEngine.Models;

namespace Lanvinex.BattleEngine.Events
{
	/// <summary>
	/// 全ウェーブ終了した
	/// </summary>
	public class BattleEndedEventArgs : EventArgs
	{
		/// <summary>
		/// 戦闘結果
		/// </summary>
		public BattleOutcome Result
		{
			get;
			set;
		}
	}
}
