/*
 * Bit flags on a calculation result, so one hit can carry several. For example, Critical |
 * Effective is 0xA, and Miss alone is 0x1.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum CalculationResultFlag
    {
        None = 0x0,
        Miss = 0x1,
        Critical = 0x2,
        Resist = 0x4,
        Effective = 0x8,
        Ineffective = 0x10,
        CriticalDamageIncreased = 0x20,
        CriticalDamageDecreased = 0x40,
    }
}
