public partial class Constant
{
    /// <summary>
    /// スキルスロットの種類
    /// </summary>
    public enum SkillSlotType
    {
        /// <summary>
        /// モンスターリーダースキルスロット
        /// </summary>
        NativeSkill = 1,

        /// <summary>
        /// モンスターサブスキルスロット（３つ）
        /// </summary>
        SubSkill = 2,

        /// <summary>
        /// モンスターに装備した武器のスキル
        /// </summary>
        Weapon = 3,
    }
}
