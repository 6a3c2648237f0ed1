/*
 * Keeps up to a fixed number of Unity assets keyed by path and evicts the least recently used
 * ones. A most-recent-first list of paths mirrors the dictionary keys. Registering or reading an
 * item moves its path to the front, and eviction trims from the back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Otogi
{
    public class AssetCacheSpace<T> where T : UnityEngine.Object
    {
        private int maxCacheCount;
        private Dictionary<string, T> itemDict;
        private List<string> cachePriorityList;

        public AssetCacheSpace(int max)
        {
            maxCacheCount = max;
            itemDict = new Dictionary<string, T>(max);
            cachePriorityList = new List<string>(max);
        }

        public bool HasItem(string path)
        {
            return itemDict.ContainsKey(path);
        }

        public T GetItem(string path, bool pickUp = true)
        {
            if (pickUp)
            {
                PickUp(path);
            }
            // An unregistered path throws KeyNotFoundException here, and PickUp skips it, so
            // callers check HasItem first.
            return itemDict[path];
        }

        public void RegisterItem(string path, T item)
        {
            var index = cachePriorityList.IndexOf(path);
            // A path that is already cached is left alone: its item is not replaced and its
            // priority does not change.
            if (index == -1)
            {
                cachePriorityList.Insert(0, path);
                itemDict.Add(path, item);
                Cleanup();
            }
        }

        // 使用したものを優先度の先頭へ
        private void PickUp(string path)
        {
            var index = cachePriorityList.IndexOf(path);
            if (index != -1)
            {
                cachePriorityList.RemoveAt(index);
                cachePriorityList.Insert(0, path);
            }
        }

        // 上限を超えた分を優先度の低い方から破棄
        private void Cleanup()
        {
            // With max 2, registering A, B, C leaves [C, B, A]; index 2 is ≥ 2, so A leaves both
            // collections.
            for (var index = cachePriorityList.Count - 1; index >= maxCacheCount; index--)
            {
                itemDict.Remove(cachePriorityList[index]);
                cachePriorityList.RemoveAt(index);
            }
        }
    }
}
