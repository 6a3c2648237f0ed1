/*
 * Bit flags for control effects, where IgnoreTargetResistance is the only one defined.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum ControlEffectFlags
    {
        None = 0x0,
        IgnoreTargetResistance = 0x1,
    }
}
