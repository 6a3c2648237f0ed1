public partial class Constant
{
    /// <summary>
    /// ワールドマップのカテゴリー
    /// </summary>
    public enum WorldCategories
    {
        Normal,         //メインストーリー
        Hard,           //地獄
        Key,            //メインクエスト表示
        Raid,           //討伐戦
        battle,         //ダンジョンの通常戦 (DungeonScene)
        battleCrisis,   //ダンジョンの危機戦 (DungeonScene)
    }
}
