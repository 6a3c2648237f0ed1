public partial class Constant
{
    /// <summary>
    /// 報酬タイプ
    /// </summary>
    public enum StadiumRewardTypes
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 参加報酬
        /// </summary>
        ParticipationReward = 1,
    }
}
