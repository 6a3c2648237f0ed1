// Stand-in for Unity's script lifecycle (not Unity): calls the scripts' Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable and OnDestroy (found by name, as Unity does) from the Player's frame phases,
// and carries out Destroy at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    internal static class Engine
    {
        private static readonly List<Behaviour> live = new List<Behaviour>();
        private static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Unlike Unity, this loop never calls FixedUpdate. Scripts get only Awake, OnEnable,
        /// Start, Update, LateUpdate, OnDisable and OnDestroy from it.
        /// </summary>
        static Engine()
        {
            Player.Update += OnUpdate;
            Player.LateUpdate += () => { foreach (var b in live.ToArray()) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate"); };
            Player.EndOfFrame += OnEndOfFrame;
        }

        /// <summary>The method of that name declared on the type or the nearest base type (any access).</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && found == null; t = t.BaseType)
                foreach (var m in t.GetMethods(flags))
                    if (m.Name == name && (found == null || m.GetParameters().Length == 0)) found = m;
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a lifecycle method if the script has one (without parameters); errors go to the log.</summary>
        internal static object Call(Component target, string name)
        {
            var m = FindMethod(target.GetType(), name);
            if (m == null || m.GetParameters().Length != 0) return null;
            try { return m.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return null;
        }

        internal static void Added(Behaviour b)
        {
            live.Add(b);
            Sync(b);
        }

        internal static void Refresh(Behaviour b) => Sync(b);

        /// <summary>Brings a script in line with its object's active state: Awake once, then OnEnable/OnDisable.</summary>
        private static void Sync(Behaviour b)
        {
            if (b.destroyed || b.owner == null) return;
            var on = b.owner.activeInHierarchy;
            if (on && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
                if (b.destroyed) return;
                on = b.owner.activeInHierarchy;
            }
            var want = on && b.enabled;
            if (want != b.enableCalled)
            {
                b.enableCalled = want;
                Call(b, want ? "OnEnable" : "OnDisable");
            }
            if (!b.owner.activeInHierarchy && b is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        /// <summary>After an object's active state or parent changed: brings its scripts and its children's in line.</summary>
        internal static void ActiveChanged(GameObject go)
        {
            foreach (var b in Subtree<Behaviour>(go)) Sync(b);
        }

        internal static List<T> Subtree<T>(GameObject go)
        {
            var found = new List<T>();
            void Walk(Transform t)
            {
                foreach (var c in t.gameObject.components) if (c is T x) found.Add(x);
                foreach (var child in t.children.ToArray()) Walk(child);
            }
            Walk(go.transform);
            return found;
        }

        private static void OnUpdate()
        {
            var all = live.ToArray();
            foreach (var b in all)
            {
                if (b.started || !b.isActiveAndEnabled) continue;
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine && b is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            foreach (var b in all) if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            Coroutine.StepAll(false);
        }

        private static void OnEndOfFrame()
        {
            Coroutine.StepAll(true);
            foreach (var d in doomed.ToArray())
            {
                // A delayed Destroy runs at the first end of frame whose simulated clock has
                // reached the due time. The small tolerance absorbs float error. This clock always
                // moves 1/30 s per frame, whatever the real time; Unity's Time.time follows each
                // frame's actual length.
                if (d.at > Player.Time + 1e-4f) continue;
                doomed.Remove(d);
                DestroyNow(d.obj);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) doomed.Add((obj, Player.Time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    var scripts = Subtree<Behaviour>(go);
                    foreach (var b in scripts) if (b.enableCalled) { b.enableCalled = false; Call(b, "OnDisable"); }
                    foreach (var b in scripts) if (b.awoken) Call(b, "OnDestroy");
                    foreach (var b in scripts) if (b is MonoBehaviour mb) mb.StopAllCoroutines();
                    if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                    else SceneManagement.Scenes.RootRemoved(go);
                    foreach (var c in Subtree<Component>(go))
                    {
                        c.destroyed = true;
                        c.owner.destroyed = true;
                        GameObject.All.Remove(c.owner);
                        if (c is Behaviour b) live.Remove(b);
                    }
                    break;
                case Transform _:
                    Debug.LogError("Can't destroy a Transform; destroy its GameObject instead.");
                    break;
                case Component c:
                    if (c is Behaviour be)
                    {
                        if (be.enableCalled) { be.enableCalled = false; Call(be, "OnDisable"); }
                        if (be.awoken) Call(be, "OnDestroy");
                        if (be is MonoBehaviour m) m.StopAllCoroutines();
                        live.Remove(be);
                    }
                    c.owner.components.Remove(c);
                    c.destroyed = true;
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        /// <summary>The body of MonoBehaviour.Invoke: waits, then calls the named method.</summary>
        internal static IEnumerator InvokeLater(MonoBehaviour target, string name, float time)
        {
            yield return new WaitForSeconds(time);
            try { FindMethod(target.GetType(), name).Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }
    }
}
