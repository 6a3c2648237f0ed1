namespace Lanvinex.BattleEngine.Models
{
    /* Why a monster that is not one of the wave's own is on the field (sent as a nullable byte). */
    public enum SpecialActionMonsterType
    {
        Summoned = 0,
        SpecialAction,
        Transformed,
    }
}
