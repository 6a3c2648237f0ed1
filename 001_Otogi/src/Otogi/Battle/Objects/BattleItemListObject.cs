/*
 * Builds a list of item rows, records which row was clicked and tells a single callback, and opens
 * or closes the list by tweening its vertical scale. Each SetItems call replaces all the rows. The
 * callback set by SetSelectCallBack reads the clicked row through GetSelectItem. Show and Hide are
 * deferred, so nothing changes until the returned stream is subscribed, and each signals once its
 * 0.1 second tween ends.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// バトル中に使えるアイテムの一覧
    /// </summary>
    public class BattleItemListObject : MonoBehaviour
    {
        /// <summary>一覧の一行</summary>
        public class Cell
        {
            public GameObject Obj { get; set; }
            public ItemState ItemState { get; set; }
        }

        [SerializeField] private Image frame;
        [SerializeField] private Transform content;
        /// <summary>一行のプレハブ（Button と、名前と残り数を出す Text）</summary>
        [SerializeField] private GameObject cellPrefab;

        private readonly List<Cell> cells = new List<Cell>();
        /// <summary>
        /// Holds the last clicked row. Show resets it to null so an old choice is not reused.
        /// </summary>
        private Cell selectItem;
        private Action selectCallBack;

        public void Initialize(BattleSpriteManager battleSpriteManager)
        {
            frame.sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Pop, (int)PopBasic.BasicPop);
            gameObject.SetActive(false);
        }

        public void SetItems(ItemState[] items)
        {
            foreach (var cell in cells)
            {
                // Unity destroys the old rows at the end of the frame, so they can still appear
                // until then.
                Destroy(cell.Obj);
            }
            cells.Clear();

            foreach (var item in items)
            {
                var cell = new Cell { Obj = Instantiate(cellPrefab, content), ItemState = item };
                // The row text is the item name, a space, a × sign and the stock left, so three
                // left ends in ×3.
                cell.Obj.GetComponentInChildren<Text>().text = item.ItemRef.Name + " ×" + item.StockLeft;
                var button = cell.Obj.GetComponent<Button>();
                // A row can be clicked only when its item is ready and still has stock.
                button.interactable = item.IsReady && item.StockLeft > 0;
                button.onClick.AddListener(() =>
                {
                    // Each iteration captures its own cell. The selection is stored before the
                    // callback runs so the callback can read it, and with no callback set only the
                    // selection changes.
                    selectItem = cell;
                    selectCallBack?.Invoke();
                });
                cell.Obj.SetActive(true);
                cells.Add(cell);
            }
        }

        public void SetSelectCallBack(Action callBack)
        {
            // Replaces any earlier callback, so only one is kept.
            selectCallBack = callBack;
        }

        public Cell GetSelectItem()
        {
            return selectItem;
        }

        /// <summary>一覧を開く（開き終わったら流れる）</summary>
        public IObservable<Unit> Show()
        {
            return Observable.Defer(() =>
            {
                selectItem = null;
                gameObject.SetActive(true);
                // The list starts at zero height so it grows open from nothing.
                transform.localScale = new Vector3(1, 0, 1);
                return Scale(1f);
            });
        }

        /// <summary>一覧を閉じる（閉じ終わったら流れる）</summary>
        public IObservable<Unit> Hide()
        {
            // The list is deactivated only after the shrink finishes.
            return Observable.Defer(() => Scale(0f).Do(_ => gameObject.SetActive(false)));
        }

        private IObservable<Unit> Scale(float y)
        {
            // A ReplaySubject keeps the signal, so a subscriber that arrives after the tween has
            // finished still receives it and the completion.
            var subject = new ReplaySubject<Unit>();
            transform.DOScale(new Vector3(1, y, 1), 0.1f).OnComplete(() =>
            {
                subject.OnNext(Unit.Default);
                subject.OnCompleted();
            });
            return subject;
        }
    }
}
