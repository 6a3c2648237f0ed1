namespace Lanvinex.BattleEngine.Models
{
    /* A skill's target mode as the battle server numbers it; the client only carries it. */
    public enum TargetMode
    {
    }
}
