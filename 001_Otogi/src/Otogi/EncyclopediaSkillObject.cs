/*
 * Immutable holder of one encyclopedia skill slot; every value is nullable, and chainSkillId is
 * null when omitted.
 */
namespace Otogi
{
    /// <summary>
    /// 図鑑に載せるスキル枠一つ (キャラはカテゴリとランク、スピリットは連携スキル)
    /// </summary>
    public class EncyclopediaSkillObject
    {
        public int? SkillCategory { get; }
        public int? SlotRank { get; }
        public int? ChainSkillId { get; }

        public EncyclopediaSkillObject(int? skillCategory, int? slotRank, int? chainSkillId = null)
        {
            SkillCategory = skillCategory;
            SlotRank = slotRank;
            ChainSkillId = chainSkillId;
        }
    }
}
