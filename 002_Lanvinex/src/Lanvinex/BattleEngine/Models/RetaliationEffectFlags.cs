/*
 * Bit flags for retaliation, for example RetaliateNormalAttack | RetaliateSkillAttack gives 0b110
 * = 6.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum RetaliationEffectFlags
    {
        None = 0,
        UseNativeSkill = 1,
        RetaliateNormalAttack = 0b10,
        RetaliateSkillAttack = 0b100,
    }
}
