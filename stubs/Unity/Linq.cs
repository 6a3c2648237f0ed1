// Stand-in for Unity.Linq (LINQ to GameObject; not the library): walks the object tree.
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Linq
{
    public static class GameObjectExtensions
    {
        /// <summary>The objects above it, nearest first.</summary>
        public static IEnumerable<GameObject> Ancestors(this GameObject origin)
        {
            for (var t = origin.transform.parent; t != null; t = t.parent) yield return t.gameObject;
        }

        /// <summary>The objects directly under it, in sibling order.</summary>
        public static IEnumerable<GameObject> Children(this GameObject origin)
        {
            foreach (Transform child in origin.transform) yield return child.gameObject;
        }

        public static GameObject[] ToArray(this IEnumerable<GameObject> source) => new List<GameObject>(source).ToArray();

        /// <summary>The object and all objects under it, depth first.</summary>
        public static IEnumerable<GameObject> DescendantsAndSelf(this GameObject origin)
        {
            yield return origin;
            foreach (Transform child in origin.transform)
                foreach (var go in child.gameObject.DescendantsAndSelf()) yield return go;
        }
    }
}
