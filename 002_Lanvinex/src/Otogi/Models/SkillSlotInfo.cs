namespace Otogi.Models
{
    /// <summary>
    /// A monster's skill slot: the category and rank of skill it takes; HasValue when the monster has that slot.
    /// </summary>
    public class SkillSlotInfo
    {
        public SkillSlotInfo(ApiClients.SkillCategory? category, SlotRank? rank)
        {
            Category = category;
            Rank = rank;
        }

        public ApiClients.SkillCategory? Category { get; }

        public SlotRank? Rank { get; }

        public bool HasValue => Category.HasValue && Rank.HasValue;
    }
}
