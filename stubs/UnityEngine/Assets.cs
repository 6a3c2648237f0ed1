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
    public enum TextureFormat { RGBA32, RGBA4444 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        /// <summary>Decodes nothing: a PNG's header gives the size.</summary>
        public bool LoadImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return bytes != null && bytes.Length > 0;
            width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { rect = rect, name = texture?.name };
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class Material : Object { }

    public class TextAsset : Object
    {
        internal TextAsset(byte[] bytes) { this.bytes = bytes; }
        public byte[] bytes { get; }
        public string text => Encoding.UTF8.GetString(bytes);
    }

    /// <summary>A loaded bundle of named assets.</summary>
    public class AssetBundle : Object
    {
        private static readonly List<AssetBundle> loaded = new List<AssetBundle>();
        internal readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        internal AssetBundle() => loaded.Add(this);

        public T LoadAsset<T>(string name) where T : Object => assets.TryGetValue(name, out var a) ? a as T : null;
        public Object[] LoadAllAssets() => assets.Values.ToArray();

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
            else if (typeof(Component).IsAssignableFrom(type)) asset = Blanks.Asset(name).GetComponent(type);
            else asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        /// <summary>Nothing is cached, so there is nothing to unload; the operation completes in the next frame.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            Player.Post(op.Complete);
            return op;
        }
    }

    /// <summary>Makes no sound: a clip "plays" for its length on the simulated clock (a looping one until stopped).</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        private float playingUntil = -1;

        public bool isPlaying => Player.Time < playingUntil;

        public void Play() => playingUntil = clip == null ? -1 : loop ? float.MaxValue : Player.Time + clip.length;
        public void Stop() => playingUntil = -1;

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
        {
            if (oneShot != null) playingUntil = Math.Max(playingUntil, Player.Time + oneShot.length);
        }
    }

    /// <summary>Plays no clips: its current state runs on the simulated clock as if each state lasted one second.</summary>
    public class Animator : Behaviour
    {
        private float stateStartedAt = Player.Time;

        /// <summary>Starts the named state from its beginning.</summary>
        public void Play(string stateName) => stateStartedAt = Player.Time;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { normalizedTime = Player.Time - stateStartedAt };
    }

    public struct AnimatorStateInfo
    {
        /// <summary>The state's time in loops (1 = one full play).</summary>
        public float normalizedTime { get; internal set; }
    }

    public sealed class AnimationEvent
    {
        public int intParameter;
    }

    public class Camera : Behaviour { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }
}
