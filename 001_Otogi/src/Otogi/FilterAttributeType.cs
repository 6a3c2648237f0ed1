using System;

namespace Otogi
{
    // 属性絞り込み (EncyclopediaSortWindow が ^= / HasFlag で組み合わせ、0 を None とする)
    [Flags]
    public enum FilterAttributeType
    {
        None = 0,
        All = 1,
    }
}
