/*
 * Five-bit flag set of skill categories, with All combining the attack, support, magical and
 * passive bits.
 */
using System;

namespace Otogi
{
    // スキル区分絞り込み (FilterSkillTypeReference のボタン、SkillCategory ごと)
    [Flags]
    public enum FilterSkillType
    {
        None = 0,
        Attack = 1 << 0,
        Support = 1 << 1,
        AttackMagical = 1 << 2,
        SupportMagical = 1 << 3,
        Passive = 1 << 4,
        All = Attack | Support | AttackMagical | SupportMagical | Passive,
    }
}
