// Stand-in for UnityEngine's assets and plain engine components (not Unity): textures, sprites, audio,
// materials, text assets, asset bundles, and Resources.Load over the game's `Resources` folders.
// Rendering, audio output and animation playback are plain: these hold values and do nothing else.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8, RGB24, RGBA32, ARGB32, RGBA4444, ARGB4444, RGB565 }
    public enum FilterMode { Point, Bilinear, Trilinear }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public FilterMode filterMode { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) => this.format = format;

        public TextureFormat format { get; }
        /// <summary>The image file's bytes, as loaded.</summary>
        public byte[] data { get; private set; }

        /// <summary>Keeps the bytes; a PNG's header gives the size.</summary>
        public bool LoadImage(byte[] bytes)
        {
            data = bytes;
            if (bytes == null || bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return bytes != null && bytes.Length > 0;
            width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture?.name };
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; name = shader?.name; }
        public Material(Material source) { shader = source.shader; name = source.name; color = source.color; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { this.bytes = bytes; }
        public byte[] bytes { get; }
        public string text => Encoding.UTF8.GetString(bytes);
    }

    /// <summary>A loaded bundle of named assets.</summary>
    public class AssetBundle : Object
    {
        private static readonly List<AssetBundle> loaded = new List<AssetBundle>();
        internal readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public AssetBundle() => loaded.Add(this);

        public T LoadAsset<T>(string name) where T : Object => assets.TryGetValue(name, out var a) ? a as T : null;
        public Object[] LoadAllAssets() => assets.Values.ToArray();
        public T[] LoadAllAssets<T>() where T : Object => assets.Values.OfType<T>().ToArray();
        public string[] GetAllAssetNames() => assets.Keys.ToArray();

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var a in assets.Values) Engine.DestroyNow(a);
            loaded.Remove(this);
            destroyed = true;
        }

        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
            foreach (var b in loaded.ToArray()) b.Unload(unloadAllObjects);
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    /// <summary>Loads files from the game's `Resources` folders (under the app's directory and the game's source roots).</summary>
    public static class Resources
    {
        private static List<string> folders;

        private static IEnumerable<string> Folders()
        {
            if (folders != null) return folders;
            folders = new List<string>();
            var roots = new List<string> { AppContext.BaseDirectory };
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "001_Otogi")))
                {
                    roots.Add(Path.Combine(d.FullName, "001_Otogi", "src"));
                    roots.Add(Path.Combine(d.FullName, "002_Lanvinex", "src"));
                    break;
                }
            foreach (var root in roots.Where(Directory.Exists))
                folders.AddRange(Directory.EnumerateDirectories(root, "Resources", SearchOption.AllDirectories));
            return folders;
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));

        /// <summary>The file `path`.* in a Resources folder as an asset of that type, or null where there is none.</summary>
        public static Object Load(string path, Type type)
        {
            foreach (var folder in Folders())
            {
                var dir = Path.GetDirectoryName(Path.Combine(folder, path));
                if (!Directory.Exists(dir)) continue;
                var file = Directory.EnumerateFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"));
                if (file != null) return Asset(file, type);
            }
            return null;
        }

        private static Object Asset(string file, Type type)
        {
            var name = Path.GetFileNameWithoutExtension(file);
            var ext = Path.GetExtension(file).ToLowerInvariant();
            if (type == typeof(Object)) type = ext == ".png" || ext == ".jpg" ? typeof(Texture2D) : ext == ".prefab" ? typeof(GameObject) : typeof(TextAsset);
            Object asset;
            if (type == typeof(TextAsset)) asset = new TextAsset(File.ReadAllBytes(file));
            else if (type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Sprite))
            {
                var texture = new Texture2D(0, 0) { name = name };
                texture.LoadImage(File.ReadAllBytes(file));
                asset = type == typeof(Sprite) ? Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)) : texture;
            }
            else if (type == typeof(GameObject)) asset = Blanks.Asset(name);
            else if (type == typeof(Material)) asset = new Material((Shader)null);
            else if (typeof(Component).IsAssignableFrom(type)) asset = Blanks.Asset(name).GetComponent(type);
            else asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest();
            Player.Post(() => { request.asset = Load(path, type); request.Complete(); });
            return request;
        }

        /// <summary>Nothing is cached, so there is nothing to unload; the operation completes in the next frame.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            Player.Post(op.Complete);
            return op;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        private float startedAt = -1;

        /// <summary>Whether the clip is still "playing" on the simulated clock (a looping clip plays until stopped).</summary>
        public bool isPlaying => startedAt >= 0 && clip != null && (loop || Player.Time < startedAt + clip.length);
        public float time => isPlaying ? Player.Time - startedAt : 0f;

        public void Play() => startedAt = Player.Time;
        public void Stop() => startedAt = -1;
        public void Pause() => startedAt = -1;

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) { }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        /// <summary>The state last asked for by Play.</summary>
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public sealed class AnimationEvent
    {
        public string stringParameter;
        public int intParameter;
        public float floatParameter;
        public Object objectReferenceParameter;
        public string functionName;
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectOfType<Camera>();
        public Color backgroundColor = Color.black;
        public float orthographicSize = 5f;
        public float depth;
        public RenderTexture targetTexture;
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public int sortingOrder;
        public bool overrideSorting;
    }
}
