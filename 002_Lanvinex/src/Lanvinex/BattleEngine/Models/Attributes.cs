/*
 * Element attributes, plus two flag sets for attribute weapon effects: one keyed by how many
 * monsters are present, and one that mixes star rarity, weapon kind and attribute bits in a single
 * mask.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    /// <summary>
    /// Listing of possible attributes.
    /// </summary>
    public enum Attribute
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no attribute. None (6) is a real member, not the
        /// default value.
        /// </summary>
        Fire = 1,
        Water,
        Tree,
        Light,
        Darkness,
        None,
        Special
    }

    [Flags]
    public enum AttributeWeaponRarityTriggerConditionFlags
    {
        None = 0,
        /// <summary>
        /// A count of n maps to bit 1 &lt;&lt; (n - 1), so 3 monsters gives 0x4 and counts 1 and 3
        /// together give 0x5.
        /// </summary>
        TriggerIfMonstersCountIs1 = 0x1,
        TriggerIfMonstersCountIs2 = 0x2,
        TriggerIfMonstersCountIs3 = 0x4,
        TriggerIfMonstersCountIs4 = 0x8,
        TriggerIfMonstersCountIs5 = 0x10,
        TriggerIfMonstersCountIs6 = 0x20,
        TriggerIfMonstersCountIs7 = 0x40,
    }

    [Flags]
    public enum EffectRangeAttributeWeaponRarityFlags
    {
        NoFlags = 0x000000,
        /// <summary>
        /// Bits 0–4 hold star rarity, bits 5–12 weapon kind and bits 13–17 attribute. For example,
        /// Star5 | Sword | Fire = 0x10 | 0x20 | 0x2000 = 0x2030.
        /// </summary>
        Star1 = 0x000001,
        Star2 = 0x000002,
        Star3 = 0x000004,
        Star4 = 0x000008,
        Star5 = 0x000010,
        Sword = 0x000020,
        Axe = 0x000040,
        Spear = 0x000080,
        Book = 0x000100,
        Wand = 0x000200,
        Dagger = 0x000400,
        Bow = 0x000800,
        Special = 0x001000,
        Fire = 0x002000,
        Water = 0x004000,
        Tree = 0x008000,
        Light = 0x010000,
        Darkness = 0x020000
    }
}
