/*
 * Bit flags for cooldown effects, for example TargetRecentSkill | ApplyAsAura gives 0x3.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum CooltimeLeftEffectFlags
    {
        None = 0x0,
        TargetRecentSkill = 0x1,
        ApplyAsAura = 0x2,
        TargetCurrentSkill = 0x4,
    }
}
