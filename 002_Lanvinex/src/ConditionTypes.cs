public partial class Constant
{
    /// <summary>
    /// 判定条件の種類
    /// </summary>
    public enum ConditionTypes
    {
        /// <summary>
        /// クリア条件:スコア判定に使用
        /// </summary>
        ClearCondition,

        /// <summary>
        /// 失敗条件:クリア判定に使用
        /// </summary>
        FailCondition,
    }
}
