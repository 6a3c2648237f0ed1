/*
 * Eight-bit flag set of status ailments. EncyclopediaSortManager builds it from nonzero
 * ResistGroup values, and an accessory matches when it shares any bit with the filter.
 */
using System;

namespace Otogi
{
    // 耐性絞り込み (EncyclopediaSortWindow が ResistGroup から |= で組み立てる)
    [Flags]
    public enum FilterResistType
    {
        None = 0,
        Confusion = 1 << 0,
        Curse = 1 << 1,
        Dazzle = 1 << 2,
        Paralysis = 1 << 3,
        Poison = 1 << 4,
        Rest = 1 << 5,
        Seal = 1 << 6,
        Sleep = 1 << 7,
        All = Confusion | Curse | Dazzle | Paralysis | Poison | Rest | Seal | Sleep,
    }
}
