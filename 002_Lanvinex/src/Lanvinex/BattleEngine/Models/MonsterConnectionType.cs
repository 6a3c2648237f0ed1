/*
 * Kinds of link between monsters: FinishingMoveShield = 0 and Cage = 1.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum MonsterConnectionType
    {
        FinishingMoveShield,
        Cage
    }
}
