namespace Lanvinex.BattleEngine.Utils
{
	/// <summary>
	/// 配列初期化時に、new T[]{}を減らす用
	/// </summary>
	public static class Empty<T>
	{
		public static T[] Array = new T[0];
	}
}
