public partial class Constant
{
    /// <summary>
    /// スキルの発動条件
    /// </summary>
    public enum SkillTriggerConditions
    {
        /// <summary>
        /// 戦闘開始
        /// </summary>
        BattleStart = 1,

        /// <summary>
        /// ウェーブ開始
        /// </summary>
        WaveStart = 2,

        /// <summary>
        /// ターン開始
        /// </summary>
        TurnStart = 3,

        /// <summary>
        /// HPがx%以上
        /// </summary>
        HPPercentMoreThan = 4,

        /// <summary>
        /// HPがx%以下
        /// </summary>
        HPPercentLessThan = 5,

        /// <summary>
        /// xターン経過後
        /// </summary>
        TurnesPassed = 6,
    }
}
