/*
 * Two-bit flag set, Normal and Evolved, with All combining both.
 */
using System;

namespace Otogi
{
    // 進化段階絞り込み (FilterEvolutionTypeReference のボタン)
    [Flags]
    public enum FilterEvolutionType
    {
        None = 0,
        Normal = 1 << 0,
        Evolved = 1 << 1,
        All = Normal | Evolved,
    }
}
