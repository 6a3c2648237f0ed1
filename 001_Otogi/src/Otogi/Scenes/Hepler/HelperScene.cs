/*
 * Help screen: SceneStart parses the JSON text asset into categories, clones one cell per category
 * under the table's parent, and only then calls the base SceneStart. A click on a cell goes to
 * OnClickCategory. It remembers the open cell in openedCategory, so a second click on that cell
 * closes the table and a click on another cell reopens the table for it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UniRx;
using UnityEngine;

namespace Otogi.Scenes.Hepler
{
    /// <summary>
    /// ヘルプ画面 カテゴリ(HelperCell)を並べ、選んだカテゴリの項目を下に開く表(HelperTable)、項目の本文(HelperDetail)
    /// </summary>
    public class HelperScene : SceneBase
    {
        /// <summary>ヘルプのカテゴリ 項目(TableData)を持つ</summary>
        public class HelperModel
        {
            public class TableData
            {
                public string Title;
                public string Body;
            }

            public int Id;
            public string Title;
            public TableData[] Tables;
        }

        //! ヘルプの内容 (シーンに置かれたテキスト: カテゴリのJSON配列)
        [SerializeField] private TextAsset helperData;
        //! 並べるカテゴリの元 (カテゴリと表は同じ親に並ぶ)
        [SerializeField] private HelperCell originCategory;
        //! 本文 (表より先に置かれ、表はこれを参照する)
        [SerializeField] private HelperDetail helperDetail;
        [SerializeField] private HelperTable helperTable;

        private HelperCell openedCategory;

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            originCategory.gameObject.SetActive(false);
            helperTable.gameObject.SetActive(false);
            helperDetail.gameObject.SetActive(false);
            // A null result, e.g. from the JSON text null, falls back to an empty list, giving
            // zero cells.
            var models = JsonConvert.DeserializeObject<List<HelperModel>>(helperData.text) ?? new List<HelperModel>();
            for (var i = 0; i < models.Count; i++)
            {
                var cell = Instantiate(originCategory, helperTable.transform.parent, false);
                cell.name = $"Category{i}";
                cell.Model = models[i];
                // Id is overwritten with the list index, so any Id in the JSON is ignored; the
                // first category gets 0.
                cell.Model.Id = i;
                cell.Name.text = models[i].Title;
                cell.gameObject.SetActive(true);
                cell.Button.OnClickAsObservableWithEffect().Subscribe(_ => OnClickCategory(cell)).AddTo(this);
            }
            base.SceneStart(onSceneInitialized);
        }

        //! 開いているカテゴリなら閉じ、ほかなら表をその下に開く
        private void OnClickCategory(HelperCell cell)
        {
            if (openedCategory == cell)
            {
                helperTable.Close();
                openedCategory = null;
                return;
            }
            // A category without Tables passes an empty array rather than null.
            helperTable.Set(cell, cell.Model.Tables ?? new HelperModel.TableData[0]);
            openedCategory = cell;
        }
    }
}
