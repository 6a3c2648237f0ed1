/*
 * Aura markers, the buff or debuff kind of an aura, and which limits a power limit break affects.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    public enum AuraFlags
    {
        None = 0,
        Stolen = 1,
        DebuffTransfered = 2,
    }

    public enum AuraTypes
    {
        None = 0,
        Buff,
        Debuff,
    }

    [Flags]
    public enum AuraPowerLimitBreakEffectFlags
    {
        None = 0x0,
        AffectLowerLimit = 0x1,
        AffectUpplerLimit = 0x2,
        /// <summary>
        /// Equals 0x3, with both the lower and the upper limit bit set.
        /// </summary>
        AffectBothLimits = AffectLowerLimit | AffectUpplerLimit
    }
}
