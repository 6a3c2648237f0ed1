public partial class Constant
{
    /// <summary>
    /// アンケートスケジュールの状態
    /// </summary>
    public enum VoteScheduleStates
    {
        /// <summary>
        /// 前段階スケジュール進行中
        /// </summary>
        BeforeAllPrevoisStage,

        /// <summary>
        /// 第1・第2集計スケジュール終了からの非公開期間の間
        /// </summary>
        AfterAnyPrevoisStageBeforeLastStage,

        /// <summary>
        /// 公開直前集計中
        /// </summary>
        Aggregating,

        /// <summary>
        /// 公開期間
        /// </summary>
        Disclosing,
    }
}
