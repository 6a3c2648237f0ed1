/*
 * Bit flags for buff and debuff effects, where StatusEffects is the only non-zero bit.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum BuffsDebuffsEffectFlags
    {
        None = 0,
        StatusEffects = 1,
    }
}
