/*
 * Shows an expanding list of help topics directly under a chosen category cell. Set resets the
 * table, fills pooled cells from the topic data, and slots the table in after the category. It
 * then sizes the table to 30 units per row and grows it vertically from zero scale. Clicking a
 * topic shows its detail and moves the highlight to that cell. Close shrinks the table and then
 * runs the same reset. Pooled cells and the active category and cell persist between calls.
 */
using UnityEngine;
using UniRx;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
namespace Otogi.Scenes.Hepler
{
    public class HelperTable : MonoBehaviour
    {
        [SerializeField] private GameObject originCell;
        [SerializeField] private HelperScene helperScene;
        [SerializeField] private HelperDetail helperDetail;
        [SerializeField] private Sprite clickOn;
        [SerializeField] private Sprite clickOff;
        RectTransform rectTransform;
        HelperCell activeCategory;
        HelperCell activeCell;
        /// <summary>
        /// Cells are reused across Set calls by index; the pool only grows.
        /// </summary>
        List<HelperCell> cellPool = new List<HelperCell>();
        private void Awake() {
            rectTransform = transform.GetComponent<RectTransform> ();
        }
        /// <summary>
        /// Resets for reuse: hides the table and flattens its Y scale to 0, so the next Set can
        /// animate from 0. It also hides every pooled cell, restores the previous category's footer
        /// and removes the highlight from the last clicked cell.
        /// </summary>
        private void Initialized() {
            gameObject.SetActive (false);
            transform.localScale = new Vector3 (1.0f, 0.0f, 1.0f);
            foreach (var item in cellPool) {
                item.gameObject.SetActive (false);
            }
            if(activeCategory != null)
                activeCategory.AddFooter();
            if(activeCell != null)
                activeCell.Frame.sprite = clickOff;
        }
        private void SetData(HelperCell cell, HelperScene.HelperModel.TableData tableData) {
            cell.Name.text = tableData.Title;
        }

        private HelperCell CreateCell(HelperScene.HelperModel.TableData tableData) {
            GameObject go = Instantiate(originCell, transform);
            go.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
            go.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
            return go.GetComponent<HelperCell> ();
        }

        private void InitializedCell(int index, HelperScene.HelperModel.TableData[] tableDatas) {
            HelperCell cell = null;
            var data = tableDatas[index];
            // Reuses the pooled cell at this index or appends a new one; with 3 pooled cells and 5
            // entries, indices 0 to 2 are reused and 3 and 4 are created.
            if (cellPool.Count > index)
                cell = cellPool [index];
            else {
                cell = CreateCell (data);
                cellPool.Add (cell);
            }
            cell.Name.text = data.Title;
            cell.gameObject.SetActive(true);
            // Clears this button's run-time onClick listeners before subscribing again, since a
            // pooled cell is rewired on each Set.
            cell.Button.onClick.RemoveAllListeners();
            cell.Button.OnClickAsObservableWithEffect().Subscribe(_ => {
                helperDetail.SetContent(data);
                cell.Frame.sprite = clickOn;
                if(activeCell != null) {
                    activeCell.Frame.sprite = clickOff;
                }
                activeCell = cell;
            }).AddTo(this);
        }

        public void Set(HelperCell category, HelperScene.HelperModel.TableData[] tableDatas) {
            Initialized();
            for (int index = 0; index < tableDatas.Length; index++)
            {
                InitializedCell(index, tableDatas);
            }
            // Places the table at sibling index Id + 1; for example, a category with Id 2 puts the
            // table at index 3.
            transform.SetSiblingIndex(category.Model.Id + 1);
            activeCategory = category;
            activeCategory.RemoveFooter(transform);
            activeCategory.GetComponent<Image>().SetNativeSize();
            gameObject.SetActive(true);

            // Keeps the width and sets the height to 30 per entry; for example, 4 entries give
            // 120.
            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x,
                 tableDatas.Length * 30);

            transform.DOScaleY(1.0f, 0.2f);
        }

        public void Close() {
            // Resets only after the 0.1 s shrink finishes, so the cells stay visible while the
            // table collapses.
            transform.DOScaleY(0.0f, 0.1f).OnComplete(() => Initialized());
        }
    }
}
