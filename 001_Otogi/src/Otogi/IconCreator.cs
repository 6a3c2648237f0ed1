/*
 * Singleton that clones the small icon prefab under a given parent and activates the clone.
 */
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// アイコンのプレハブから部品を作る
    /// </summary>
    public class IconCreator : SingletonMonoBehaviour<IconCreator>
    {
        [SerializeField] private SmallSizeIcon smallSizeIconPrefab;

        public SmallSizeIcon CreateSmallSizeIcon(Transform parent)
        {
            // Passing false keeps the prefab's local layout under the parent.
            var icon = Instantiate(smallSizeIconPrefab, parent, false);
            icon.gameObject.SetActive(true);
            return icon;
        }
    }
}
