// Stand-in for Unity.Linq (LINQ to GameObject; not the library): walks the object tree.
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Linq
{
    public static class GameObjectExtensions
    {
        /// <summary>The object and all objects under it, depth first.</summary>
        public static IEnumerable<GameObject> DescendantsAndSelf(this GameObject origin)
        {
            yield return origin;
            foreach (Transform child in origin.transform)
                foreach (var go in child.gameObject.DescendantsAndSelf()) yield return go;
        }
    }
}
