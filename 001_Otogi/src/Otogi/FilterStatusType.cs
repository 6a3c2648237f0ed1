namespace Otogi
{
    // 並べ替えに使うステータス (FilterStatusTypeReference のボタン)
    public enum FilterStatusType
    {
        Rarity,
        Level,
        Hp,
        Offence,
        Defence,
        Magic,
        Heal,
        Speed,
    }
}
