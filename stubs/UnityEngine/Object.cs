// Stand-in for UnityEngine's object model (not Unity): Object, Component, Behaviour, MonoBehaviour.
// Plain objects held in memory; the lifecycle calls come from UnityEngine.StandIn.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Object
    {
        private static int nextId;
        private int id = ++nextId;
        private string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        internal Object Copy()
        {
            // Copies every field shallowly, serialized or not, and gives the copy a fresh id.
            // Unity's Instantiate copies only the serialized data of an object that is neither a
            // GameObject nor a component.
            var copy = (Object)MemberwiseClone();
            copy.id = ++nextId;
            return copy;
        }

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => id;
        public override string ToString() => $"{name} ({GetType().FullName})";

        /// <summary>Destroys the object at the end of the frame (or after `t` simulated seconds).</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object target) => Scenes.KeepAcrossLoads(target);

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object =>
            (T)Cloner.Clone(original, parent, worldPositionStays);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Instantiate(original, position, rotation, null);

        /// <summary>A copy placed at that world position and rotation, under the parent.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var copy = (T)Cloner.Clone(original, parent, false);
            var t = Cloner.TransformOf(copy);
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }

        /// <summary>The first script or object of that type on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in GameObject.All.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) return g;
                foreach (var c in go.components) if (c is T t) return t;
            }
            return null;
        }
    }

    /// <summary>A part of a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner?.transform;
        public override string name { get => owner?.name; set { if (owner != null) owner.name = value; } }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
    }

    /// <summary>A component that can be switched on and off.</summary>
    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;
        internal bool awoken, started, enableCalled;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Engine.Refresh(this);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && owner != null && owner.activeInHierarchy && !destroyed;
    }

    /// <summary>A game script: its Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy are found by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine);

        public void StopCoroutine(Coroutine routine) => routine?.Stop();

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in coroutines.ToArray()) if (c.Runs(routine)) c.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (var c in coroutines.ToArray()) c.Stop();
        }

        /// <summary>Calls the named method after `time` simulated seconds.</summary>
        public void Invoke(string methodName, float time) => Coroutine.Start(this, Engine.InvokeLater(this, methodName, time));
    }
}
