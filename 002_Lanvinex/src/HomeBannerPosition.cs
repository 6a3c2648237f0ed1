public partial class Constant
{
    public enum HomeBannerPosition
    {
        // 左
        Left = 1,
        // 右
        Right = 2,
        // 下
        Down = 3,
        // ユニゾン
        Unison = 4,
        // 討伐戦
        Raid = 5,
        // コラボ
        Collaboration = 6
    }
}
