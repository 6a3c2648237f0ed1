using System;

namespace Otogi
{
    // 属性絞り込み (EncyclopediaSortWindow が ^= / HasFlag で組み合わせ、0 を None とする) 値は 1 << Attribute
    [Flags]
    public enum FilterAttributeType
    {
        None = 0,
        Fire = 1 << 1,
        Water = 1 << 2,
        Tree = 1 << 3,
        Light = 1 << 4,
        Darkness = 1 << 5,
        NoAttribute = 1 << 6,
        Special = 1 << 7,
        All = Fire | Water | Tree | Light | Darkness | NoAttribute | Special,
    }
}
