/*
 * Attack kinds numbered from 1, so the default value 0 matches no member.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum AttackTypes
    {
        Normal = 1,
        Skill,
        ChainSkill
    }
}
