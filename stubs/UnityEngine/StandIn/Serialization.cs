// Stand-in for Unity's scene/prefab data and Instantiate (not Unity). There are no scene or prefab files:
// a serialized field (public, or [SerializeField]) of an engine-object type that nothing set is filled with a
// blank object named after the field; a text asset field is read from the Resources file `{object}.{field}.*` where
// there is one (e.g. Resources/NetworkConnectionManager.clientVersionAsset.txt), else blank; so is an array field: one
// blank element named by each line of that file (e.g. Resources/RewardEvent.headerSprites.txt), else none (an element
// of a [Serializable] class gets that name in its string fields and before the names of its blank objects; a line
// `part/name` makes the element under that part of the object; a line `name (Script)` gives an element of an
// abstract type the game's script of that name). A field
// of one of the game's script types that an object above carries points at that script (the scene's own). Scene data
// that the game needs as values comes the same way from `{object}.{field}.json`: a value's JSON, art and objects as
// names (a blank piece of art, or a blank child object with the field's component; an array gives one of each, and a
// [Serializable] element's unset fields are filled as blanks). Instantiate copies an object tree with its components' serialized fields;
// references inside the copy point into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine.StandIn
{
    internal static class Serialized
    {
        private static readonly Dictionary<Type, List<FieldInfo>> cache = new Dictionary<Type, List<FieldInfo>>();

        /// <summary>The fields Unity would keep in scene and prefab data, base types included.</summary>
        internal static List<FieldInfo> Fields(Type type)
        {
            if (cache.TryGetValue(type, out var list)) return list;
            list = new List<FieldInfo>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(flags))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        list.Add(f);
            return cache[type] = list;
        }

        internal static bool IsSerializableClass(Type t) =>
            t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
            && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract;

        internal static object New(Type t) =>
            t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
    }

    /// <summary>Blank objects: they stand for scene objects, prefabs and art that aren't there.</summary>
    internal static class Blanks
    {
        /// <summary>How many levels of fields are filled below a scene's script.</summary>
        internal const int Depth = 5;

        /// <summary>A blank asset (a prefab outside any scene); its components are filled two levels deep.</summary>
        internal static GameObject Asset(string name)
        {
            var go = new GameObject(name) { blank = true, depth = 2 };
            SceneManagement.Scenes.RootRemoved(go);
            go.inScene = default;
            go.asset = true;
            return go;
        }

        /// <summary>A blank child object (active, as scene objects are).</summary>
        internal static GameObject Child(GameObject parent, string name, int depth)
        {
            var go = new GameObject(name) { blank = true, depth = Math.Max(depth, 0) };
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>GetComponent on a blank object: adds a blank component, as the prefab would have held one.</summary>
        internal static Component AddBlank(GameObject go, Type type) => go.AddComponent(type, go.depth);

        /// <summary>The JSON of `{object}.{field}.json`; null where there is none, or the file is lines (`.txt`).</summary>
        private static JToken Data(GameObject owner, string name)
        {
            if (!(Resources.Load<TextAsset>($"{owner.name}.{name}") is TextAsset t)) return null;
            try { return JToken.Parse(t.text); }
            catch (JsonReaderException) { return null; }
        }

        /// <summary>The lines of the Resources text file of that name; none where there is no file.</summary>
        internal static string[] Lines(string resource) =>
            Resources.Load<TextAsset>(resource)?.text.Split('\n', StringSplitOptions.RemoveEmptyEntries) ?? new string[0];

        private static Object Art(Type type, string name)
        {
            Object art = type == typeof(Texture2D) ? new Texture2D(0, 0)
                : type == typeof(Sprite) ? Sprite.Create(new Texture2D(0, 0), new Rect(0, 0, 0, 0), Vector2.zero)
                : (Object)Serialized.New(type);
            art.name = name;
            return art;
        }

        private static void Set(object target, JObject values, GameObject owner, int depth)
        {
            foreach (var f in Serialized.Fields(target.GetType()))
                if (values[f.Name] is JToken v) f.SetValue(target, Value(v, f.FieldType, owner, depth));
        }

        private static object Value(JToken token, Type type, GameObject owner, int depth)
        {
            if (type.IsArray)
            {
                var array = Array.CreateInstance(type.GetElementType(), ((JArray)token).Count);
                for (var i = 0; i < array.Length; i++) array.SetValue(Value(token[i], type.GetElementType(), owner, depth), i);
                return array;
            }
            if (token.Type == JTokenType.String && type == typeof(GameObject)) return Child(owner, (string)token, 0);
            if (token.Type == JTokenType.String && typeof(Component).IsAssignableFrom(type)) return Child(owner, (string)token, 0).GetComponent(type);
            if (token.Type == JTokenType.String && typeof(Object).IsAssignableFrom(type)) return Art(type, (string)token);
            if (!Serialized.IsSerializableClass(type) || !(token is JObject values)) return token.ToObject(type);
            var instance = Serialized.New(type);
            Set(instance, values, owner, depth);
            return instance;
        }

        /// <summary>Fills the unset serialized fields of a component: the game's own, and the engine's links to parts
        /// of the object (a ScrollRect's content, a Scrollbar's handle, an InputField's placeholder); the engine's
        /// other values keep their defaults. The engine's links are there at any depth: they are parts of the object.</summary>
        internal static void Fill(object target, int depth, GameObject owner, string element = null)
        {
            foreach (var f in Serialized.Fields(target.GetType()))
            {
                var engineField = f.DeclaringType.Assembly == typeof(Object).Assembly;
                if (engineField && !typeof(Transform).IsAssignableFrom(f.FieldType) && !typeof(UI.Graphic).IsAssignableFrom(f.FieldType)) continue;
                if (!engineField && depth <= 0) continue;
                var current = f.GetValue(target);
                if (!engineField && (f.FieldType.IsValueType || f.FieldType == typeof(string)) && Data(owner, f.Name) is JToken v)
                {
                    f.SetValue(target, v.ToObject(f.FieldType));
                    continue;
                }
                if (current is Object o ? !ReferenceEquals(o, null) : current != null) continue;
                var value = element != null && f.FieldType == typeof(string) ? element
                    : Blank(f.FieldType, element + (engineField ? f.Name.Substring(2) : f.Name), depth, owner);
                if (value != null) f.SetValue(target, value);
            }
        }

        /// <summary>Scene data links a part to the scene's one object: a game component that an ancestor holds, or
        /// that an ancestor's child named after the field holds (the scene script's panel that its footer also names).</summary>
        private static Component Linked(Type type, string name, GameObject owner)
        {
            for (var t = owner.transform; t != null; t = t.parent)
            {
                foreach (var c in t.gameObject.components) if (type.IsInstanceOfType(c)) return c;
                foreach (Transform child in t)
                    if (child.name == name)
                        foreach (var c in child.gameObject.components) if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        private static object Blank(Type type, string name, int depth, GameObject owner)
        {
            if (type == typeof(string)) return "";
            if (type != typeof(TextAsset) && Data(owner, name) is JToken data && (!type.IsArray || data is JArray))
            {
                var value = Value(data, type, owner, depth);
                if (Serialized.IsSerializableClass(type)) Fill(value, depth - 1, owner);
                if (type.IsArray && Serialized.IsSerializableClass(type.GetElementType())) foreach (var e in (Array)value) Fill(e, depth - 1, owner);
                return value;
            }
            if (type.IsArray)
            {
                var lines = Lines($"{owner.name}.{name}");
                var array = Array.CreateInstance(type.GetElementType(), lines.Length);
                for (var i = 0; i < lines.Length; i++)
                {
                    var element = Serialized.IsSerializableClass(type.GetElementType()) ? Serialized.New(type.GetElementType()) : null;
                    if (element != null) Fill(element, depth - 1, owner, lines[i].Trim());
                    array.SetValue(element ?? Blank(type.GetElementType(), lines[i].Trim(), Math.Max(depth, 3), owner), i); // a listed object is filled as a scene object
                }
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var typed = name.Split(" (", 2); // a listed element of an abstract type names its script: `encyclopediaChainSkill (EncyclopediaChainSkill)`
                if (typed.Length == 2) (name, type) = (typed[0], Array.Find(type.Assembly.GetTypes(), t => t.Name == typed[1].TrimEnd(')')));
                if (type.IsAbstract || type.IsInterface) return null;
                if (type.Assembly != typeof(Object).Assembly && Linked(type, name, owner) is Component linked) return linked;
                GameObject go;
                var slash = name.LastIndexOf('/'); // a part under another part of the object: its path from the object
                if (name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0) go = Asset(name);
                else go = Child(slash < 0 ? owner : owner.transform.Find(name.Substring(0, slash)).gameObject, name.Substring(slash + 1), depth - 1);
                return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                if (type != typeof(TextAsset)) return Art(type, name);
                var text = Resources.Load<TextAsset>($"{owner.name}.{name}") ?? new TextAsset(new byte[0]);
                text.name = name;
                return text;
            }
            if (Serialized.IsSerializableClass(type))
            {
                var instance = Serialized.New(type);
                Fill(instance, depth - 1, owner);
                return instance;
            }
            return null;
        }
    }

    /// <summary>Instantiate: copies an object, or an object tree with its components.</summary>
    internal static class Cloner
    {
        private static readonly object Skip = new object();

        internal static Transform TransformOf(Object o) => o is GameObject g ? g.transform : (o as Component)?.transform;

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = original.Copy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = Build(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from)
                    foreach (var f in Serialized.Fields(from.GetType()))
                    {
                        var v = Copy(f.GetValue(from), map);
                        if (v != Skip) f.SetValue(pair.Value, v);
                    }
            foreach (var pair in map)
                if (pair.Value is Behaviour b) Engine.Added(b);
            if (parent != null) root.transform.SetParent(parent, worldPositionStays);
            root.SetActive(source.activeSelf);
            return (Object)map[original];
        }

        /// <summary>Makes the copy's objects (the root inactive, so that nothing wakes yet) and their components.</summary>
        private static GameObject Build(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, blank = source.blank, depth = source.depth };
            go.SetActive(false);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components)
                if (!(c is Transform)) map[c] = go.Attach((Component)Serialized.New(c.GetType()));
            foreach (var child in source.transform.children)
            {
                var copy = Build(child.gameObject, map);
                copy.transform.SetParent(go.transform, false);
                copy.SetActive(child.gameObject.activeSelf);
            }
            return go;
        }

        private static object Copy(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var inside) ? inside : o;
                case string _: return value;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (var i = 0; i < a.Length; i++) array.SetValue(Copy(a.GetValue(i), map), i);
                    return array;
            }
            var type = value.GetType();
            if (type.IsValueType) return value;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) list.Add(Copy(item, map));
                return list;
            }
            if (!Serialized.IsSerializableClass(type)) return Skip;
            var instance = Serialized.New(type);
            foreach (var f in Serialized.Fields(type))
            {
                var v = Copy(f.GetValue(value), map);
                if (v != Skip) f.SetValue(instance, v);
            }
            return instance;
        }
    }
}
