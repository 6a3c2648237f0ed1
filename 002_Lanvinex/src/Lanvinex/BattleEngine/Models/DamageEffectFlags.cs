/*
 * Bit flags that change how damage is computed, covering eleven bits from 0x1 to 0x400.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum DamageEffectFlags
    {
        None = 0x0,
        IgnoreDamageResistance = 0x1,
        HpPercentDamage = 0x2,
        /// <summary>
        /// The five Use…InFormula bits (0x4 to 0x40) can combine, for example
        /// UseDefenceStatusInFormula | UseMagicStatusInFormula = 0x24.
        /// </summary>
        UseDefenceStatusInFormula = 0x4,
        UseHealStatusInFormula = 0x8,
        UseHpStatusInFormula = 0x10,
        UseMagicStatusInFormula = 0x20,
        UseSpeedStatusInFormula = 0x40,
        UseLeaderAttribute = 0x80, // Special case for lucky vision
        IgnoreAttributeAffinity = 0x100,
        IgnoreCriticalStrike = 0x200,
        IgnorePowerMultiplier = 0x400,
    }
}
