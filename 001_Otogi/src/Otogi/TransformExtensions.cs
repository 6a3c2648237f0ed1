/*
 * Destroys a transform's active children and keeps its inactive ones, such as hidden templates.
 */
using UnityEngine;

namespace Otogi
{
    public static class TransformExtensions
    {
        /// <summary>
        /// 表示中の子オブジェクトをすべて破棄する (非表示のテンプレートなどは残す)
        /// </summary>
        public static void DestroyActiveChilds(this Transform transform)
        {
            foreach (Transform child in transform)
            {
                if (child.gameObject.activeSelf)
                {
                    // Object.Destroy takes effect at the end of the frame, so iterating the
                    // children here is not disturbed.
                    Object.Destroy(child.gameObject);
                }
            }
        }
    }
}
