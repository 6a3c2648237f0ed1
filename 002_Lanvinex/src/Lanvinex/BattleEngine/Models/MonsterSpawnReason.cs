/*
 * Reasons a monster appears, with NormalSpawn = 0 as the default value.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum MonsterSpawnReason
    {
        NormalSpawn,
        Summoned,
        Resurrected,
    }
}
