/*
 * Keeps only the shared BattleClientApi handed in at construction and has no other state or
 * behaviour.
 */
namespace Otogi.Battle.Managements
{
    /// <summary>
    /// 速度差による攻撃失敗の管理。BattleInitializationManager が作って BattleClientApi に置くだけで、今のところ誰もメンバーを呼ばない。
    /// </summary>
    public class BattleAttackFailedManager
    {
        private readonly BattleClientApi api;

        public BattleAttackFailedManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }
    }
}
