public partial class Constant
{
    /// <summary>
    /// すごろくのマス画像パターン
    /// </summary>
    public enum SugorokuSquareStyles
    {
        // ブロンズ
        Bronze = 1,

        // シルバー
        Silver = 2,

        // ゴールド
        Gold = 3,

        // レインボー
        Rainbow = 4,
    }
}
