/*
 * Kinds of counter, with None = 0 as the default value.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum CounterTypes
    {
        None = 0,
        ForcedSkillMutationLatestSlotIndex,
        LootStolenTimes,
    }
}
