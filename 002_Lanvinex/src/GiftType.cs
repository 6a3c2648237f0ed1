public partial class Constant
{
    /// <summary>
    /// 報酬の種類
    /// </summary>
    public enum GiftType
    {
        /// <summary>
        /// ログインボーナス
        /// </summary>
        LoginBonus = 10,

        /// <summary>
        /// クエスト報酬
        /// </summary>
        QuestReward = 20,

        /// <summary>
        /// ガチャボーナス
        /// </summary>
        GachaBonus = 30,

        /// <summary>
        /// 全体への補填系
        /// </summary>
        Compensation = 90,
    }
}
