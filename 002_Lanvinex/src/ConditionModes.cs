public partial class Constant
{
    /// <summary>
    /// 適用モード
    /// </summary>
    public enum ConditionModes
    {
        /// <summary>
        /// 必須: 含まれていないとダメ
        /// </summary>
        Required,
        
        /// <summary>
        /// 1つ以上必須:1つでも含まれていればOK
        /// </summary>
        RequiredAtLeastOne,

        /// <summary>
        /// 当てはまったらポイント加算:点数加算のみ
        /// </summary>
        RepeatableAddPoint,
    }
}
