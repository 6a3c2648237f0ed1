/*
 * Six-bit flag set, one bit per slot rank E to S, with All combining every rank.
 */
using System;

namespace Otogi
{
    // スキルのスロットランク絞り込み (FilterRankTypeReference のボタン、SlotRank ごと)
    [Flags]
    public enum FilterRankType
    {
        None = 0,
        E = 1 << 0,
        D = 1 << 1,
        C = 1 << 2,
        B = 1 << 3,
        A = 1 << 4,
        S = 1 << 5,
        All = E | D | C | B | A | S,
    }
}
