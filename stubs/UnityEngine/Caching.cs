// Stand-in for UnityEngine.Caching (not Unity): Unity's cache of downloaded asset bundles. The AssetBundles
// stand-in keeps no bundle on disk, so this cache holds no versions; its one folder is Application.temporaryCachePath.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A bundle version's hash (none are made: the cache is empty).</summary>
    public struct Hash128 { }

    public static class Caching
    {
        public static void GetCachedVersions(string assetBundleName, List<Hash128> outCachedVersions) => outCachedVersions.Clear();

        public static void GetAllCachePaths(List<string> cachePaths)
        {
            cachePaths.Clear();
            cachePaths.Add(Application.temporaryCachePath);
        }

        /// <summary>Nothing is cached, so there is nothing to clear; it succeeds.</summary>
        public static bool ClearAllCachedVersions(string assetBundleName) => true;
    }
}
