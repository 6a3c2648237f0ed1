/*
 * Resets the chain-skill object after a chain skill could not be used.
 */
namespace Otogi.Battle.EventHandles
{
	/// <summary>
	/// チェインスキルが出せなかった：待ちの演出を止めてボタンを戻す
	/// </summary>
	public class BattleChainSkillFailedEvent
	{
		private readonly BattleClientApi api;

		public BattleChainSkillFailedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public void Execute()
		{
			api.BattleObjectManager.GetBattleChainSkillObject().Initialize();
		}
	}
}
