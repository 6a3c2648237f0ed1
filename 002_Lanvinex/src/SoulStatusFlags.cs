using System;

public partial class Constant
{
    /// <summary>
    /// スキルのステータスフラグ
    /// </summary>
    [Flags]
    public enum SoulStatusFlags
    {
        None = 0,
        HP = 1 << 0,            // 1 (0x0001)
        Offence = 1 << 1,       // 2 (0x0002)
        Defence = 1 << 2,       // 4 (0x0004)
        Magic = 1 << 3,         // 8 (0x0008)
        Heal = 1 << 4,          // 16 (0x0010)
        Speed = 1 << 5,         // 32 (0x0020)
    }
}
