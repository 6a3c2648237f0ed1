namespace Otogi
{
    /// <summary>
    /// The queue an asset load waits in at OtogiAssetBundleManager; higher ones start first.
    /// </summary>
    public enum AssetDownloadPriority
    {
        High,
        Normal,
        Low,
    }
}
