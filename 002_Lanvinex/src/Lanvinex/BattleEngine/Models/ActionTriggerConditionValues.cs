/*
 * Bit flags for the attack kinds that trigger an action. NormalAttack | ChainSkillAttack gives
 * 0x5, and None matches nothing.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum ActionTriggerConditionValues
    {
        None = 0x0,
        NormalAttack = 0x1,
        SkillAttack = 0x2,
        ChainSkillAttack = 0x4,
    }
}
