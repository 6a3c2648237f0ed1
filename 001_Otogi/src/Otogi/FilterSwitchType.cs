namespace Otogi
{
    // 絞り込みの切り替え (FilterSwitchTypeReference のボタン: お気に入り・編成中を含めるか)
    public enum FilterSwitchType
    {
        Favorite,
        Equipped,
    }
}
