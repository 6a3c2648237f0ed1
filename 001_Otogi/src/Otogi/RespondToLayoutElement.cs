/*
 * Builds one cell per data item under this content transform, stacks them top-down at a fixed
 * stride and sizes the content to fit. It keeps a closure so the same setup can run again on the
 * same array. Clear tears all of this down before each new Setting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// データの配列からスクロールの中身を作る データ一つにセル一つを並べ、セルの内容は呼び出し側が設定する
    /// スクロールの中身(content)に付き、セルは自分の子になる (呼び出し側はtransformの子をセルとして見る)
    /// </summary>
    public class RespondToLayoutElement : MonoBehaviour
    {
        //! 自分を中身に持つスクロール
        private ScrollRect scrollRect => GetComponentInParent<ScrollRect>();
        //! 並べるセル
        [SerializeField] private GameObject cellPrefab;
        //! セルの高さ
        [SerializeField] private float cellHeight = 100;

        private readonly List<GameObject> cells = new List<GameObject>();

        //! 並んでいるセル
        public List<GameObject> ObjectPool => cells;
        //! 現在のデータでセルを設定し直す処理
        private Action refresh;

        /// <summary>
        /// データの数だけセルを並べ、setupでそれぞれの内容を設定する (extraListHeight: 末尾に空けるセルの数、isCenterOn: 中ほどを見せる)
        /// </summary>
        public void Setting<T>(T[] data, Action<T, GameObject> setup, bool scrollToTop = true, int spacing = 0, bool isCenterOn = false, int extraListHeight = 0)
        {
            // Old cells go first, so each index in cells matches the same index in data.
            Clear();
            var content = (RectTransform)transform;
            for (var i = 0; i < data.Length; i++)
            {
                // Cell i is placed at y = -i × (cellHeight + spacing), so a height of 100 and a
                // spacing of 10 put the third cell at -220.
                var cell = Instantiate(cellPrefab, content, false);
                cell.SetActive(true);
                ((RectTransform)cell.transform).anchoredPosition = new Vector2(0, -i * (cellHeight + spacing));
                cells.Add(cell);
            }
            // The height also counts extraListHeight empty rows: 3 items plus 1 extra row at a
            // stride of 110 gives 440.
            content.sizeDelta = new Vector2(content.sizeDelta.x, (data.Length + extraListHeight) * (cellHeight + spacing));
            // The closure holds this array. A refresh therefore sees changed elements but never a
            // different length, and setup runs on every cell each time.
            refresh = () =>
            {
                for (var i = 0; i < data.Length; i++)
                {
                    setup(data[i], cells[i]);
                }
            };
            refresh();
            // Centering wins over scrollToTop, and both need a parent ScrollRect or nothing
            // scrolls.
            if (isCenterOn)
            {
                if (scrollRect != null) scrollRect.verticalNormalizedPosition = 0.5f;
            }
            else if (scrollToTop)
            {
                ScrollToTop();
            }
        }

        /// <summary>
        /// データの中身が変わったとき、セルの内容を設定し直す
        /// </summary>
        public void RefreshScrollContentData()
        {
            refresh?.Invoke();
        }

        public void ScrollToTop()
        {
            if (scrollRect != null) scrollRect.verticalNormalizedPosition = 1f;
        }

        /// <summary>
        /// セルをすべて破棄する
        /// </summary>
        public void Clear()
        {
            foreach (var cell in cells)
            {
                Destroy(cell);
            }
            cells.Clear();
            // With refresh null, RefreshScrollContentData does nothing until the next Setting.
            refresh = null;
        }
    }
}
