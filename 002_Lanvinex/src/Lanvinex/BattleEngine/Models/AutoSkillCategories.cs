/*
 * Auto-skill settings: skill category bits, an on/off mode, and special conditions for automatic
 * chain skills.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum AutoSkillCategories
    {
        None = 0,
        Attack = 1,
        Support = 1 << 1,
        AttackMagical = 1 << 2,
        SupportMagical = 1 << 3,
        SpecialAnotherSkill = 1 << 4,

        /// <summary>
        /// 1 | 2 | 4 | 8 | 16 gives 31 (0x1F), which is every category bit.
        /// </summary>
        All = Attack | Support | AttackMagical | SupportMagical | SpecialAnotherSkill,
    }

    public enum AutoSkillMode
    {
        Disabled,
        Enabled,
    }

    public enum AutoChainSkillSpecialConditions
    {
        None = 0,
        UseOnEnragedBoss,
    }
}
