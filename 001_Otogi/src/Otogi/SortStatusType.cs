/*
 * No explicit values, so members count from zero in declaration order: Entry is 0, Rarity is 1.
 */
namespace Otogi
{
    // 並び替えの基準 (図鑑: 登録順、レアリティ、能力値、おまもりの耐性)
    public enum SortStatusType
    {
        Entry,
        Rarity,
        Hp,
        Offence,
        Defence,
        Magic,
        Heal,
        Speed,
        Poison,
        Paralysis,
        Confusion,
        Dazzle,
        Curse,
        Seal,
        Rest,
        Sleeping,
    }
}
