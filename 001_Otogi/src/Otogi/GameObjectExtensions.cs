/*
 * Extension that searches a GameObject's parents, nearest first, for a component.
 */
using UnityEngine;

namespace Otogi
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// 親をたどって最初に見つかったコンポーネントを返す (プレハブの部品が自分を持つページを探す)
        /// </summary>
        public static T FindObjectOfTypeFromAncestors<T>(this GameObject gameObject) where T : Component
        {
            // Starts at the parent, so components on the object itself are never returned.
            for (var parent = gameObject.transform.parent; parent != null; parent = parent.parent)
            {
                var found = parent.GetComponents<T>();
                if (found.Length > 0) return found[0];
            }
            // The root was passed without a match.
            return null;
        }
    }
}
