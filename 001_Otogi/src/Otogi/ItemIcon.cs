using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// アイテムの種類とIDからアイコンを読み込んで表示するイメージ
    /// </summary>
    public class ItemIcon : Image
    {
        //! アイコンに重ねる文字 (「移除」など)
        [SerializeField] private Text label;

        //! 読み込み中のアイコン 新しく設定したら前のは捨てる
        private IDisposable loading;

        /// <summary>
        /// アイコンを読み込んで表示する 読み込み終わったらonLoadedを呼び、値を一つ流す
        /// </summary>
        public IObservable<Unit> SetItem(ItemType itemType, int itemId = 0, Action onLoaded = null)
        {
            label.text = string.Empty;
            return Load(OtogiAssetBundleManager.Instance.LoadIcon(itemType, itemId), onLoaded);
        }

        /// <summary>
        /// 空き枠のアイコンを表示する iconTextがあれば重ねて表示する
        /// </summary>
        public IObservable<Unit> SetNoneSprite(ItemType itemType, bool isWeaponSkill = false, string iconText = null)
        {
            label.text = iconText ?? string.Empty;
            return Load(OtogiAssetBundleManager.Instance.LoadNoneIcon(itemType, isWeaponSkill), null);
        }

        /// <summary>
        /// 何も表示しない
        /// </summary>
        public void Clear()
        {
            loading?.Dispose();
            loading = null;
            sprite = null;
            label.text = string.Empty;
        }

        private IObservable<Unit> Load(IObservable<Sprite> icon, Action onLoaded)
        {
            loading?.Dispose();
            var loaded = new ReplaySubject<Unit>();
            loading = icon.Take(1).Subscribe(loadedSprite =>
            {
                sprite = loadedSprite;
                onLoaded?.Invoke();
                loaded.OnNext(Unit.Default);
                loaded.OnCompleted();
            }, loaded.OnError);
            return loaded;
        }

        private void OnDestroy()
        {
            loading?.Dispose();
        }
    }
}
