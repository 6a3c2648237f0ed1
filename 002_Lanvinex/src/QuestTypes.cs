public partial class Constant
{
    /// <summary>
    /// クエストの種類
    /// </summary>
    public enum QuestTypes
    {
        /// <summary>
        /// 通常探索
        /// </summary>
        Normal,

        /// <summary>
        /// レイド探索
        /// </summary>
        Raid,

        /// <summary>
        /// 宝物庫
        /// </summary>
        Temple,

        /// <summary>
        /// 天魔大戦
        /// </summary>
        PhaseSixMonster,

        /// <summary>
        /// 連戦
        /// </summary>
        PhaseTwelveMonster,

        /// <summary>
        /// 宝物庫_タイムアタック制
        /// </summary>
        TempleTimeAttack,
    }
}
