/*
 * Shows an attribute icon by loading a sprite from asset bundles into the Image on the same
 * object.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 属性のアイコン 属性か、特別な属性アイコンの名前から読み込んで同じオブジェクトのImageに表示する
    /// </summary>
    public class AttributeIcon : MonoBehaviour
    {
        private IDisposable loading;

        public void SetAttribute(Constant.Attribute attribute)
        {
            Load(OtogiAssetBundleManager.Instance.LoadAttributeIcon(attribute));
        }

        public void SetCustomAttribute(string customAttributeIconName)
        {
            Load(OtogiAssetBundleManager.Instance.LoadCustomAttributeIcon(customAttributeIconName));
        }

        private void Load(IObservable<Sprite> icon)
        {
            // Cancels any earlier load, so a slower earlier request cannot overwrite the newer
            // icon.
            loading?.Dispose();
            // AddTo(this) ends the load when the object is destroyed; the Image is fetched only
            // when a sprite arrives.
            loading = icon.ObserveOnMainThread().Subscribe(sprite => GetComponent<Image>().sprite = sprite).AddTo(this);
        }
    }
}
