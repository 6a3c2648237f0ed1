public partial class Constant
{
    /// <summary>
    /// Attack kind, running from normal attack (0) to chain skill (2).
    /// </summary>
    public enum AttackTypes
    {
        // 通常攻撃
        Normal = 0,

        // 氣
        Skill = 1,

        // 練氣
        ChainSkill = 2,
    }
}
