namespace Otogi.Models
{
    /// <summary>
    /// A monster's skill slot: the category and rank of skill it takes; HasValue when the monster has that slot.
    /// </summary>
    public class SkillSlotInfo
    {
        public SkillSlotInfo(Lanvinex.BattleEngine.Models.SkillCategory? category, SlotRank? rank)
        {
            Category = category;
            Rank = rank;
        }

        public Lanvinex.BattleEngine.Models.SkillCategory? Category { get; }

        public SlotRank? Rank { get; }

        public bool HasValue => Category.HasValue && Rank.HasValue;
    }
}
