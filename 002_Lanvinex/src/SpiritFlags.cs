using System;

public partial class Constant
{
    /// <summary>
    /// 魂のフラグ
    /// </summary>
    [Flags]
    public enum SpiritFlags
    {
        /// <summary>
        /// フラグ未設定
        /// </summary>
        None = 0,

        /// <summary>
        /// どの属性としても戦闘に参加できる
        /// </summary>
        CanBeUsedAsAnyAttribute = 1 << 0,
    }
}
