namespace Otogi
{
    /// <summary>
    /// Which stand image of a character OtogiAssetBundleManager.CreateCharaStandPrefab makes: Large is the large sprite, the others the stand prefab.
    /// </summary>
    public enum StandImageType
    {
        /// <summary>
        /// Normal is 0, so it is the value of an unset field.
        /// </summary>
        Normal,
        Square,
        Large,
        Body,
        StandImage,
    }
}
