/*
 * Keeps the battle client API it is given and nothing else, and it has no methods.
 */
namespace Otogi.Battle.Managements
{
    /// <summary>
    /// 精霊の管理。BattleInitializationManager が作って BattleClientApi に置くだけで、今のところ誰もメンバーを呼ばない。
    /// </summary>
    public class BattleSpiritManager
    {
        private readonly BattleClientApi api;

        public BattleSpiritManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }
    }
}
