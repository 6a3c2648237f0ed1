namespace Lanvinex.BattleEngine.Models
{
    /* First payload byte of a Battle_Command packet: the player's action. */
    public enum ActionTypes
    {
        Freeze = 1,
        Unfreeze,
        EndTurnTransition,
        EndWaveTransition,
        SetSpeed,
        SelectTarget,
        UseSkill,
        UseChainSkill,
        UseItem,
        UseApItem,
        AcceptDefeat,
        AcceptVictory,
        ConfigureAutoSkill,
        ConfigureAutoChainSkill,
        NotifyBattleStartAnimationEnded,
        SendStamp,
    }
}
