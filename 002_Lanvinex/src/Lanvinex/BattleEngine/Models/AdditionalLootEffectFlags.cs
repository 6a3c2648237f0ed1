/*
 * Bit flags for extra loot effects, which combine: both set gives 0x3.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum AdditionalLootEffectFlags
    {
        None = 0,
        ModifyRareLootProbability = 0x1,
        PartsLoot = 0x2,
    }
}
