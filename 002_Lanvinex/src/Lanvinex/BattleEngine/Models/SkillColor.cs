namespace Lanvinex.BattleEngine.Models
{
    public enum SkillColor
    {
        None = 0,
        Yellow = 1,
        Red,
        Blue,
        Green
    }
}
