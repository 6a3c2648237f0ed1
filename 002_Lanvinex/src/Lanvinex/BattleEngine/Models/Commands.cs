/*
 * Battle commands numbered implicitly from Freeze = 1 to AcceptVictory = 16. Inserting a member
 * renumbers every member that follows it.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum Commands
    {
        Freeze = 1,
        Unfreeze,
        EndWaveTransition,
        EndTurnTransition,
        SetSpeed,
        SelectTarget,
        UseSkill,
        UseChainSkill,
        UseItem,
        UseApItem,
        AcceptDefeat,
        ConfigureAutoSkill,
        ConfigureAutoChainSkill,
        NotifyBattleStartAnimationEnded,
        SendStamp,
        AcceptVictory,
    }
}
