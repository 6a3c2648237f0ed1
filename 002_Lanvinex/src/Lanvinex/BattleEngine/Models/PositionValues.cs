namespace Lanvinex.BattleEngine.Models
{
    /* Position.Value numbers with a meaning of their own. */
    public enum PositionValues
    {
        PartyLeader = 0,
    }
}
