public partial class Constant
{
    /// <summary>
    /// モンスター進化方式
    /// </summary>
    public enum MonsterEvolutionType
    {
        /// <summary>
        /// 素材数
        /// </summary>
        Material = 1,

        /// <summary>
        /// モンスター数
        /// </summary>
        Monster = 2,
    }
}
