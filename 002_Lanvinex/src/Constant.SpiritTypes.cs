public partial class Constant
{
    /// <summary>
    /// 魂の種別
    /// </summary>
    public enum SpiritTypes
    {
        /// <summary>
        /// 人物や召喚獣
        /// </summary>
        Character = 1,

        /// <summary>
        /// 武器
        /// </summary>
        Weapon = 2,

        /// <summary>
        /// Takes the value 3, one past Weapon, so inserting a member before it changes it.
        /// </summary>
        Rapunzel,
    }
}
