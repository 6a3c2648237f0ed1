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
        /// <summary>The sprite's extent in world units (100 pixels to a unit), centred on it.</summary>
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0));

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

        /// <summary>Loads as Load does; the request completes in the next frame.</summary>
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest();
            Player.Post(() =>
            {
                request.asset = Load(path, type);
                request.Complete();
            });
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

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    /// <summary>Makes no sound: a clip "plays" for its length on the simulated clock (a looping one until stopped).</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public float panStereo, spatialBlend;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        private float playingUntil = -1, startedAt, pausedAt = -1;

        public bool isPlaying => pausedAt < 0 && Player.Time < playingUntil;

        public void Play()
        {
            pausedAt = -1;
            startedAt = Player.Time;
            playingUntil = clip == null ? -1 : loop ? float.MaxValue : Player.Time + clip.length;
        }

        public void Stop() { playingUntil = -1; pausedAt = -1; }

        /// <summary>Holds the play position until UnPause.</summary>
        public void Pause()
        {
            if (isPlaying) pausedAt = Player.Time;
        }

        public void UnPause()
        {
            if (pausedAt < 0) return;
            var paused = Player.Time - pausedAt;
            startedAt += paused;
            if (playingUntil < float.MaxValue) playingUntil += paused;
            pausedAt = -1;
        }

        /// <summary>The play position in the clip, in seconds (0 when not playing).</summary>
        public float time
        {
            get
            {
                if (playingUntil < 0 || clip == null) return 0;
                var t = (pausedAt >= 0 ? pausedAt : Math.Min(Player.Time, playingUntil)) - startedAt;
                return loop && clip.length > 0 ? t % clip.length : Math.Min(t, clip.length);
            }
            set
            {
                if (playingUntil < 0) return;
                var now = pausedAt >= 0 ? pausedAt : Player.Time;
                startedAt = now - value;
                if (!loop && clip != null) playingUntil = startedAt + clip.length;
            }
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
        {
            if (oneShot != null) playingUntil = Math.Max(playingUntil, Player.Time + oneShot.length);
        }
    }

    /// <summary>The states and clips of an Animator (art that isn't here).</summary>
    public class RuntimeAnimatorController : Object { }

    /// <summary>Plays no clips: its current state runs on the simulated clock as if each state lasted one second
    /// (`speed` times faster).</summary>
    public class Animator : Behaviour
    {
        private float stateStartedAt = Player.Time;
        private int stateHash;

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public static int StringToHash(string name) => StableHash(name);

        internal static int StableHash(string name)
        {
            unchecked
            {
                var h = (int)2166136261;
                foreach (var c in name ?? "") h = (h ^ c) * 16777619;
                return h;
            }
        }

        /// <summary>Starts the named state from its beginning.</summary>
        public void Play(string stateName) => Play(StringToHash(stateName), -1, 0f);
        public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(stateName), layer, normalizedTime);

        /// <summary>Starts the state at a point of it (0..1).</summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            stateHash = stateNameHash;
            stateStartedAt = Player.Time - normalizedTime / Math.Max(speed, 1e-4f);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { normalizedTime = (Player.Time - stateStartedAt) * speed, fullPathHash = stateHash };
    }

    public struct AnimatorStateInfo
    {
        /// <summary>The state's time in loops (1 = one full play).</summary>
        public float normalizedTime { get; internal set; }
        public int fullPathHash { get; internal set; }
    }

    /// <summary>The legacy animation player: a clip "plays" for one second on the simulated clock.</summary>
    public class Animation : Behaviour
    {
        private string playing;
        private float until = -1;

        public bool isPlaying => playing != null && Player.Time < until;
        public bool IsPlaying(string name) => isPlaying && playing == name;

        public bool Play(string animation)
        {
            playing = animation;
            until = Player.Time + 1f;
            return true;
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    /// <summary>Draws no particles: counts those emitted.</summary>
    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }
        public float playbackSpeed { get; set; } = 1f;
        public void Emit(int count) => particleCount += count;
    }

    public sealed class AnimationEvent
    {
        public int intParameter;
    }

    /// <summary>Renders nothing; an orthographic camera maps screen points to the world by its size and viewport.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        /// <summary>The viewport on the screen (0..1).</summary>
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.All.ToArray())
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                        foreach (var c in go.GetComponents<Camera>()) if (c.enabled) return c;
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var w = Screen.width * rect.width;
            var h = Screen.height * rect.height;
            var unitsPerPixel = 2 * orthographicSize / Math.Max(h, 1);
            var x = (position.x - Screen.width * rect.x - w / 2) * unitsPerPixel;
            var y = (position.y - Screen.height * rect.y - h / 2) * unitsPerPixel;
            return transform.position + new Vector3(x, y, position.z);
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }
}
