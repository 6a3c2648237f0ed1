/*
 * Bit flags that choose which skill types a damage reflection applies to. All four together give
 * 0xF.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum DamageReflectionEffectFlags
    {
        None = 0,
        SkillTypeConditionIncludeAttack = 1,
        SkillTypeConditionIncludeSupport = 2,
        SkillTypeConditionIncludeAttackMagical = 4,
        SkillTypeConditionIncludeSupportMagical = 8,
    }
}
