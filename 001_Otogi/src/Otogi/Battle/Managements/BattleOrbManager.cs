/*
 * Holds only the BattleClientApi it is given at construction and has no other state or members.
 */
namespace Otogi.Battle.Managements
{
    /// <summary>
    /// オーブの管理。BattleInitializationManager が作って BattleClientApi に置くだけで、今のところ誰もメンバーを呼ばない。
    /// </summary>
    public class BattleOrbManager
    {
        private readonly BattleClientApi api;

        public BattleOrbManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }
    }
}
