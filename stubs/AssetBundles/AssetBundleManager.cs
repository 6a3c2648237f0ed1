// Stand-in for Unity's AssetBundle Manager, namespace AssetBundles (not the real library). It downloads for real,
// through the BestHTTP stand-in (OTOGI_SERVER redirects it): the manifest from {url}/{platform}/{platform}, a JSON
// array of the bundle names, and each bundle from {url}/{platform}/{bundle name}, a JSON object that maps each asset
// name (or path) to its engine type, e.g. {"prefab": "GameObject", "voice_01.ogg": "AudioClip"}. A loaded bundle
// holds a blank asset of that type for each name, as art that isn't there stands on this machine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BestHTTP;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Object = UnityEngine.Object;

namespace AssetBundles
{
    [Flags]
    public enum LoadOptions
    {
        None = 0,
    }

    public static class Utility
    {
        public static string GetPlatformName() => "Android";
    }

    /// <summary>A load in progress; a coroutine that yields it waits until it is done.</summary>
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        public abstract bool IsDone();
        public bool MoveNext() => !IsDone();
        public object Current => null;
        public void Reset() { }
    }

    public class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        private readonly HTTPRequest download;
        private readonly Func<Object> asset;

        internal AssetBundleLoadAssetOperation(HTTPRequest download, Func<Object> asset)
        {
            this.download = download;
            this.asset = asset;
        }

        public override bool IsDone() => download.State >= HTTPRequestStates.Finished;

        /// <summary>The asset (or the bundle) once loaded; null when the bundle or the asset isn't there.</summary>
        public Object GetAsset() => IsDone() ? asset() : null;
    }

    public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
    {
        private readonly HTTPRequest download;
        private readonly string levelName;
        private readonly bool isAdditive;
        private AsyncOperation loading;

        internal AssetBundleLoadLevelOperation(HTTPRequest download, string levelName, bool isAdditive)
        {
            this.download = download;
            this.levelName = levelName;
            this.isAdditive = isAdditive;
        }

        public override bool IsDone()
        {
            if (download.State < HTTPRequestStates.Finished) return false;
            loading ??= SceneManager.LoadSceneAsync(levelName, isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
            return loading.isDone;
        }
    }

    public static class AssetBundleManager
    {
        public enum LogMode
        {
            All,
            JustErrors,
        }

        private static readonly Dictionary<string, HTTPRequest> downloads = new Dictionary<string, HTTPRequest>();
        private static readonly Dictionary<string, (AssetBundle bundle, string[] names)> loaded = new Dictionary<string, (AssetBundle, string[])>();
        private static HashSet<string> manifest = new HashSet<string>();
        private static string baseUrl;

        public static LogMode logMode = LogMode.All;

        public static void SetSourceAssetBundleURL(string url) => baseUrl = url.TrimEnd('/') + "/" + Utility.GetPlatformName() + "/";

        /// <summary>Downloads the manifest. The network manager is the game's; the downloads go through BestHTTP.</summary>
        public static AssetBundleLoadOperation Initialize(object networkManager)
        {
            var request = Download(Utility.GetPlatformName(), response =>
                manifest = new HashSet<string>(JsonConvert.DeserializeObject<string[]>(response.DataAsText)));
            return new AssetBundleLoadAssetOperation(request, () => null);
        }

        public static bool ExistsAssetBundle(string assetBundleName) => manifest.Contains(assetBundleName);

        public static string[] GetAllAssetBundleNames() => manifest.ToArray();

        /// <summary>Whether the server has a version of the bundle that isn't here: bundles aren't kept between runs,
        /// so any bundle of the manifest that this run hasn't loaded.</summary>
        public static bool ExistsNewerAssetBundle(string assetBundleName) =>
            manifest.Contains(assetBundleName) && !loaded.ContainsKey(assetBundleName);

        public static AssetBundleLoadAssetOperation LoadAssetBundleAsync(string assetBundleName, LoadOptions loadOptions) =>
            new AssetBundleLoadAssetOperation(LoadBundle(assetBundleName), () => Loaded(assetBundleName));

        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, LoadOptions loadOptions, Type type) =>
            new AssetBundleLoadAssetOperation(LoadBundle(assetBundleName), () =>
            {
                var asset = Loaded(assetBundleName)?.LoadAsset<Object>(assetName);
                if (asset == null || !type.IsInstanceOfType(asset))
                {
                    Debug.LogError($"There is no asset with name \"{assetName}\" of type {type.Name} in {assetBundleName}");
                    return null;
                }
                return asset;
            });

        public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, LoadOptions loadOptions, string levelName, bool isAdditive) =>
            new AssetBundleLoadLevelOperation(LoadBundle(assetBundleName), levelName, isAdditive);

        public static IEnumerable<string> GetAllLoadedAssetBundleNames() => loaded.Keys.ToArray();

        public static string[] GetAssetNamesFromLoadedAssetBundle(string assetBundleName) =>
            loaded.TryGetValue(assetBundleName, out var b) ? b.names : new string[0];

        public static void UnloadAssetBundle(string assetBundleName)
        {
            if (loaded.TryGetValue(assetBundleName, out var b)) b.bundle.Unload(false);
            loaded.Remove(assetBundleName);
            downloads.Remove(assetBundleName);
        }

        private static AssetBundle Loaded(string assetBundleName) => loaded.TryGetValue(assetBundleName, out var b) ? b.bundle : null;

        private static HTTPRequest LoadBundle(string assetBundleName)
        {
            if (downloads.TryGetValue(assetBundleName, out var request)) return request;
            return downloads[assetBundleName] = Download(assetBundleName, response =>
            {
                var types = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JToken>>(response.DataAsText);
                var bundle = new AssetBundle { name = assetBundleName };
                foreach (var entry in types)
                {
                    var name = System.IO.Path.GetFileNameWithoutExtension(entry.Key);
                    bundle.assets[name] = entry.Value is Newtonsoft.Json.Linq.JArray sprites // a sprite atlas: its sprites' names
                        ? new UnityEngine.U2D.SpriteAtlas(sprites.Select(s => Blank("Sprite", (string)s)).Cast<Sprite>()) { name = name }
                        : Blank((string)entry.Value, name);
                }
                loaded[assetBundleName] = (bundle, types.Keys.ToArray());
            });
        }

        // The callback runs on the main loop before the request counts as finished for the operations.
        private static HTTPRequest Download(string path, Action<HTTPResponse> onLoaded)
        {
            if (logMode == LogMode.All) Debug.Log($"[AssetBundleManager] Downloading {baseUrl}{path}");
            var request = new HTTPRequest(new Uri(baseUrl + path), HTTPMethods.Get, true, false, (r, response) =>
            {
                if (response != null && response.IsSuccess) onLoaded(response);
                else Debug.LogError($"[AssetBundleManager] Failed to download {r.Uri}: {response?.StatusCode.ToString() ?? r.Exception?.Message}");
            });
            return request.Send();
        }

        private static Object Blank(string typeName, string name)
        {
            var type = typeof(Object).Assembly.GetTypes().First(t => t.Name == typeName && typeof(Object).IsAssignableFrom(t));
            Object asset = type == typeof(GameObject) ? Blanks.Asset(name)
                : typeof(Component).IsAssignableFrom(type) ? Blanks.Asset(name).GetComponent(type)
                : type == typeof(Texture2D) ? new Texture2D(0, 0)
                : type == typeof(Sprite) ? Sprite.Create(new Texture2D(0, 0), new Rect(0, 0, 0, 0), Vector2.zero)
                : type == typeof(TextAsset) ? new TextAsset(new byte[0])
                : (Object)Serialized.New(type);
            asset.name = name;
            return asset;
        }
    }
}
