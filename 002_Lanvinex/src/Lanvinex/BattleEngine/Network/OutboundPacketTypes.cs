namespace Lanvinex.BattleEngine.Network
{
    /* First byte of a packet to the battle server. */
    public enum OutboundPacketTypes : byte
    {
        Client_Credentials = 1,
        Battle_ControlCommand,
        Battle_Command,
    }
}
