public partial class Constant
{
    /// <summary>
    /// ギフトボックスの受取カテゴリ
    /// </summary>
    public enum GiftBoxReceiveType
    {
        /// <summary>
        /// すべて
        /// </summary>
        All = 0,

        /// <summary>
        /// モンスターのみ
        /// </summary>
        Monsters = 1,

        /// <summary>
        /// スキル魂のみ
        /// </summary>
        Skills = 2,

        /// <summary>
        /// 武器のみ
        /// </summary>
        Weapons = 3,

        /// <summary>
        /// 防具のみ
        /// </summary>
        Accessories = 4,

        /// <summary>
        /// その他
        /// </summary>
        // 精霊 (PresentSceneFooter の精霊ボタン、既存に相当するものがない)
        Spirits = 5,
        Etc = 99,
    }
}
