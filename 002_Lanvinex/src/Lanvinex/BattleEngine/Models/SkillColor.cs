/*
 * Skill colors, with None = 0, then Yellow = 1 through Food = 8.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum SkillColor
    {
        None = 0,
        Yellow = 1,
        Red,
        Blue,
        Green,
        // 名前は001の戦闘クライアントが使うもの (既存に相当するものがない)
        White,
        Purple,
        Orange,
        Food,
    }
}
