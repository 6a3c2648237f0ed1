// Stand-in for UnityEngine.GameObject (not Unity): a named object holding components, in a parent/child tree.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>Every live object, in creation order.</summary>
        internal static readonly List<GameObject> All = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal Scene inScene;
        /// <summary>A blank object stands for a prefab or scene object that isn't there: GetComponent adds what is asked.</summary>
        internal bool blank;
        /// <summary>For a blank object: how many levels of fields its blank components get filled.</summary>
        internal int depth;
        /// <summary>An asset (a prefab not in any scene): it gets no lifecycle calls.</summary>
        internal bool asset;
        internal bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            inScene = Scenes.ForNew;
            All.Add(this);
            transform = (Transform)Attach(new RectTransform());
            Scenes.RootAdded(this);
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        internal Scene RootScene => transform.root.gameObject.inScene;
        public bool activeSelf => active;

        public bool activeInHierarchy
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (!t.gameObject.active || t.gameObject.asset) return false;
                return !destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.ActiveChanged(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type) => AddComponent(type, 0);

        /// <summary>Adds a component; its unset serialized fields are filled with blanks `fillDepth` levels deep, before Awake.</summary>
        internal Component AddComponent(Type type, int fillDepth)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0, fillDepth);
            var c = Attach((Component)Activator.CreateInstance(type, true));
            Blanks.Fill(c, fillDepth, this);
            if (c is Behaviour b) Engine.Added(b);
            return c;
        }

        internal Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            if (blank && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return Blanks.AddBlank(this, type);
            return null;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var c in components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(transform, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(Transform t, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            foreach (var c in t.gameObject.components) if (c is T x) found.Add(x);
            foreach (var child in t.children) Collect(child, includeInactive, found);
        }

        /// <summary>The first component of that type on the object or above it (active objects only).</summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy)
                    foreach (var c in t.gameObject.components) if (c is T x) return x;
            return default;
        }

        /// <summary>The first active object of that name, or of that path ("a/b/c") from a root.</summary>
        public static GameObject Find(string name)
        {
            var path = name.TrimStart('/');
            var slash = path.IndexOf('/');
            foreach (var go in All.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (slash < 0 && go.name == path) return go;
                if (slash > 0 && go.transform.parent == null && go.name == path.Substring(0, slash))
                {
                    var t = go.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }
    }
}
