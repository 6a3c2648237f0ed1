namespace Otogi
{
    /// <summary>
    /// ガチャ演出の種類 (討伐戦ガチャ、すごろくは専用の演出)
    /// </summary>
    public enum GachaPerformanceType
    {
        Default,
        Raid,
        Sugoroku,
    }
}
