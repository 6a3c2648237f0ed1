namespace Otogi
{
    // 売却一覧に含めるかの切り替え (FilterSwitchTypeReference のボタン: お気に入り・編成保存中)
    public enum FilterSwitchType
    {
        Favorite,
        Preset,
    }
}
