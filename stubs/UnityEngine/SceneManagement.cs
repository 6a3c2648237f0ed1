// Stand-in for UnityEngine.SceneManagement (not Unity). There are no scene files: loading scene `X` makes a
// root object named `X` holding the game's MonoBehaviour class named `X` (or `XScene`), its fields filled with
// blank objects; where no class matches, the scene is empty. The parts that the scene holds hidden are listed in
// Resources/{X}.hidden.txt, a path from the root a line. A load completes in the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene : IEquatable<Scene>
    {
        internal readonly Scenes.Data data;
        internal Scene(Scenes.Data data) => this.data = data;

        public string name => data?.name;
        public bool isLoaded => data != null && data.loaded;
        public bool IsValid() => data != null;
        public GameObject[] GetRootGameObjects() => data?.roots.Select(t => t.gameObject).ToArray() ?? new GameObject[0];

        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            rootGameObjects.AddRange(GetRootGameObjects());
        }

        public static bool operator ==(Scene a, Scene b) => a.data == b.data;
        public static bool operator !=(Scene a, Scene b) => a.data != b.data;
        public bool Equals(Scene other) => data == other.data;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => data?.handle ?? 0;
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;

        public static Scene GetActiveScene() => Scenes.Active;
        public static Scene GetSceneByName(string name) => new Scene(Scenes.loaded.FirstOrDefault(d => d.loaded && d.name == name));

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            Scenes.Active = scene;
            return true;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(sceneName, mode);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var op = new AsyncOperation();
            Player.Post(() =>
            {
                var scene = Scenes.Load(sceneName, mode);
                if (mode == LoadSceneMode.Single) SetActiveScene(scene);
                op.Complete();
                sceneLoaded?.Invoke(scene, mode);
            });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));

        /// <summary>
        /// This stub unloads any loaded scene, even the last one; Unity refuses to unload the last
        /// loaded scene and logs an error instead.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var op = new AsyncOperation();
            Player.Post(() =>
            {
                Unload(scene);
                op.Complete();
            });
            return op;
        }

        internal static void Unload(Scene scene)
        {
            if (!scene.isLoaded) return;
            foreach (var root in scene.GetRootGameObjects()) Engine.DestroyNow(root);
            scene.data.loaded = false;
            Scenes.loaded.Remove(scene.data);
            if (Scenes.Active == scene) Scenes.Active = new Scene(Scenes.loaded.FirstOrDefault(d => d.loaded && d != Scenes.kept));
            sceneUnloaded?.Invoke(scene);
        }
    }

    /// <summary>The stand-in's bookkeeping: loaded scenes and their root objects.</summary>
    internal static class Scenes
    {
        internal sealed class Data
        {
            private static int nextHandle;
            public readonly int handle = ++nextHandle;
            public string name;
            public bool loaded = true;
            public readonly List<Transform> roots = new List<Transform>();
        }

        internal static readonly List<Data> loaded = new List<Data>();
        internal static readonly Data kept = new Data { name = "DontDestroyOnLoad" };
        private static Scene active = new Scene(Add(""));
        /// <summary>The scene new objects go to (the active one, or one being built).</summary>
        private static Scene building;

        internal static Scene Active { get => active; set => active = value; }
        internal static Scene ForNew => building.IsValid() ? building : active;

        private static Data Add(string name)
        {
            var d = new Data { name = name };
            loaded.Add(d);
            return d;
        }

        internal static void RootAdded(GameObject go) => go.inScene.data?.roots.Add(go.transform);
        internal static void RootRemoved(GameObject go) => go.inScene.data?.roots.Remove(go.transform);
        internal static List<Transform> RootsOf(GameObject go) => go.inScene.data?.roots ?? new List<Transform>();

        internal static void KeepAcrossLoads(Object target)
        {
            var go = (target as GameObject) ?? (target as Component)?.gameObject;
            if (go == null) return;
            go = go.transform.root.gameObject;
            RootRemoved(go);
            go.inScene = new Scene(kept);
            RootAdded(go);
        }

        internal static Scene Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var d in loaded.ToArray()) SceneManager.Unload(new Scene(d));
            var scene = new Scene(Add(name));
            if (!active.isLoaded) active = scene;
            var type = ScriptType(name);
            // A name with no matching script class still gives a loaded, empty scene here. Unity
            // logs an error and loads nothing when the scene is not in the build.
            if (type == null) return scene;
            building = scene;
            try
            {
                var root = new GameObject(name);
                root.SetActive(false);
                root.AddComponent(type, Blanks.Depth);
                foreach (var part in Blanks.Lines($"{name}.hidden"))
                    root.transform.Find(part.Trim()).gameObject.SetActive(false);
                // The scene's parts wake before the scene's script, which uses them in its Awake.
                root.active = true;
                foreach (var b in Enumerable.Reverse(Engine.Subtree<Behaviour>(root))) Engine.Refresh(b);
            }
            finally { building = default; }
            return scene;
        }

        private static Type ScriptType(string name)
        {
            var types = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                .ToList();
            return types.FirstOrDefault(t => t.Name == name) ?? types.FirstOrDefault(t => t.Name == name + "Scene");
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>For the host: what is in the loaded scenes.</summary>
    public static class World
    {
        /// <summary>The root objects of the loaded scenes, then those kept across loads, in sibling order.</summary>
        public static GameObject[] Roots =>
            SceneManagement.Scenes.loaded.Append(SceneManagement.Scenes.kept).SelectMany(d => d.roots).Select(t => t.gameObject).ToArray();
    }
}
