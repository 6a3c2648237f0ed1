namespace Otogi
{
    // 売却一覧の並べ替え (FilterStatusTypeReference のボタン)
    public enum FilterStatusType
    {
        Rarity,
        Level,
        New,
    }
}
