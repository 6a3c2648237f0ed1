/*
 * Turn phases, with Unknown = 0 as the default, Player = 1 and Enemy = 2.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum Phases
    {
        Unknown = 0,
        Player = 1,
        Enemy,
        // 名前は001の戦闘クライアントが使うもの (既存に相当するものがない)
        BOSS,
    }
}
