public partial class Constant
{
    /// <summary>
    /// スキルの効果
    /// </summary>
    public enum SkillEffectModifier
    {
        /// <summary>
        /// 上昇
        /// </summary>
        Increase = 1,

        /// <summary>
        /// 減少
        /// </summary>
        Decrease = 2,

        /// <summary>
        /// 耐性上昇
        /// </summary>
        ResistanceIncrease = 3,

        /// <summary>
        /// 耐性減少
        /// </summary>
        ResistanceDecrease = 4,
    }
}
