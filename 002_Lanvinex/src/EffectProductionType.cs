public partial class Constant
{
    /// <summary>
    /// Production effect kinds; only shake (0) is defined.
    /// </summary>
    public enum EffectProductionType
    {
        // 振動
        Shake = 0,
    }
}
