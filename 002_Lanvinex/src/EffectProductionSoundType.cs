public partial class Constant
{
    /// <summary>
    /// Sound channel of a production effect: BGM 0, SE 1, voice 2.
    /// </summary>
    public enum EffectProductionSoundType
    {
        // BGM
        Bgm = 0,

        // SE
        Se = 1,

        // ボイス
        Voice = 2,
    }
}
