using System;

namespace Otogi
{
    // レアリティ絞り込み (EncyclopediaSortWindow が ^= / HasFlag で組み合わせ、0 を None とする)
    [Flags]
    public enum FilterRarityType
    {
        None = 0,
        Rare1 = 1 << 0,
        Rare2 = 1 << 1,
        Rare3 = 1 << 2,
        Rare4 = 1 << 3,
        Rare5 = 1 << 4,
        All = Rare1 | Rare2 | Rare3 | Rare4 | Rare5,
    }
}
