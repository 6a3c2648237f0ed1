namespace Lanvinex.BattleEngine.Models
{
    /* The special phase a SpecialPhaseChanged event names (sent as a byte); the client only carries it. */
    public enum SpecialPhases
    {
    }
}
