public partial class Constant
{
    /// <summary>
    /// 成長中魂の段階
    /// </summary>
    public enum GrowingSoulPhase
    {
        /// <summary>
        /// 成長段階
        /// </summary>
        Growing,

        /// <summary>
        /// 転生直前段階
        /// </summary>
        ReadyToTransform,

        /// <summary>
        /// 進化後スキル選択段階
        /// </summary>
        SkillSelection,
    }
}
