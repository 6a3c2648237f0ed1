/*
 * Maps the first byte of each server packet to its kind. Values run on from Invalid = 0 in
 * declaration order (Battle_Event = 3), so reordering members changes their bytes.
 */
namespace Lanvinex.BattleEngine.Network
{
    /* First byte of a packet from the battle server. */
    public enum InboundPacketTypes : byte
    {
        Invalid = 0,
        Connection_State,
        Battle_UiInitializationData,
        Battle_Event,
        Statictics,
        State_BattleStateUpdate,
        State_MonsterStateUpdate,
        State_SkillStateUpdate,
        State_AuraStateUpdate,
        State_ItemStateUpdate,
        Battle_MasterData_GenericMonster,
        Battle_MasterData_GenericEffect,
        State_LogicViewUpdate,
        State_MissionStateUpdate,
    }
}
