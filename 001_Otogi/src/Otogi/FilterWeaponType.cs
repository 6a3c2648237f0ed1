/*
 * One bit per weapon category, in the same bit order as EncyclopediaSortManager's equipment filter
 * but without the Accessory bit.
 */
using System;

namespace Otogi
{
    // 武器種絞り込み (FilterWeaponTypeReference のボタン、WeaponCategory ごと)
    [Flags]
    public enum FilterWeaponType
    {
        None = 0,
        Sword = 1 << 0,
        Axe = 1 << 1,
        Spear = 1 << 2,
        Book = 1 << 3,
        Wand = 1 << 4,
        Dagger = 1 << 5,
        Bow = 1 << 6,
        Special = 1 << 7,
        All = Sword | Axe | Spear | Book | Wand | Dagger | Bow | Special,
    }
}
