namespace Lanvinex.BattleEngine.Models
{
    public enum Phases
    {
        Unknown = 0,
        Player = 1,
        Enemy
    }
}
