public partial class Constant
{
    public enum WeaponCategory
    {
        /// <summary>
        /// 未設定
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// 刀剣
        /// </summary>
        Sword = 1,

        /// <summary>
        /// 斧槍
        /// </summary>
        Axe = 2,

        /// <summary>
        /// 槍
        /// </summary>
        Spear = 3,

        /// <summary>
        /// 書典
        /// </summary>
        Book = 4,

        /// <summary>
        /// 巻物
        /// </summary>
        Wand = 5,

        /// <summary>
        /// 短剣
        /// </summary>
        Dagger = 6,

        /// <summary>
        /// 弓
        /// </summary>
        Bow = 7,

        /// <summary>
        /// スペシャル
        /// </summary>
        Special = 8,
    }
}
