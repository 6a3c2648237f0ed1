namespace Lanvinex.BattleEngine.Models
{
    /* A skill state's special type as the battle server numbers it (sent as a byte); the client only carries it. */
    public enum SpecialSkillTypes
    {
    }
}
