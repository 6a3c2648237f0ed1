public partial class Constant
{
    /// <summary>
    /// スキルの種類
    /// </summary>
    public enum SkillType
    {
        /// <summary>
        /// ダメージ
        /// </summary>
        Damage = 1,

        /// <summary>
        /// ヒール
        /// </summary>
        Heal = 2,

        /// <summary>
        /// バフ
        /// </summary>
        Buff = 3,

        /// <summary>
        /// デバフ
        /// </summary>
        Debuff = 4,

        /// <summary>
        /// 武防による補助
        /// </summary>
        Defense = 5,

        /// <summary>
        /// スペシャル
        /// </summary>
        Special = 6,
    }
}
