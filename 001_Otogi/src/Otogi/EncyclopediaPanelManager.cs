/*
 * Runs the encyclopedia screen: switches between the list and detail panels and rebuilds the list
 * from master data each time it is shown. Sort conditions and the direction flag are kept per
 * encyclopedia type, so each tab comes back with its own settings. The SortStatus property and the
 * bool UpdatePanel overload act on CurrentEncyclopediaType, which must be set first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 図鑑の一覧と詳細を切り替える 一覧はマスターデータから作り、並び替えウィンドウの条件で並べて絞り込む
    /// </summary>
    public class EncyclopediaPanelManager : SingletonMonoBehaviour<EncyclopediaPanelManager>
    {
        [SerializeField] private GameObject listPanel;
        [SerializeField] private EncyclopediaListCell cellTemplate;
        [SerializeField] private Text selectedName;
        [SerializeField] private Text selectedDescription;
        [SerializeField] private EncyclopediaDetailPanel detailPanel;

        /// <summary>
        /// Sort and filter conditions per encyclopedia type; a type with no entry is listed with a
        /// null status.
        /// </summary>
        private readonly Dictionary<EncyclopediaType, EncyclopediaSortManager.SortStatus> sortStatuses = new Dictionary<EncyclopediaType, EncyclopediaSortManager.SortStatus>();
        /// <summary>
        /// Direction flag per type; a type with no entry uses false.
        /// </summary>
        private readonly Dictionary<EncyclopediaType, bool> descs = new Dictionary<EncyclopediaType, bool>();
        private readonly List<EncyclopediaListCell> cells = new List<EncyclopediaListCell>();

        public EncyclopediaType CurrentEncyclopediaType { get; set; } = EncyclopediaType.Chara;

        //! 一覧で選んだ項目 詳細ボタンで開く
        public EncyclopediaViewBase.EncyclopediaViewObject EncyclopediaViewObject { get; set; }

        //! 今の一覧の並び替えと絞り込みの条件
        public EncyclopediaSortManager.SortStatus SortStatus
        {
            get { return sortStatuses.TryGetValue(CurrentEncyclopediaType, out var status) ? status : null; }
            set { sortStatuses[CurrentEncyclopediaType] = value; }
        }

        //! 一覧を切り替える Detailなら選んだ項目の詳細を開く
        public void UpdatePanel(EncyclopediaType encyclopediaType)
        {
            // Detail shows the entry stored earlier in EncyclopediaViewObject and does not rebuild
            // the list; CloseDetail rebuilds it on return.
            if (encyclopediaType == EncyclopediaType.Detail)
            {
                listPanel.SetActive(false);
                detailPanel.gameObject.SetActive(true);
                detailPanel.Show(EncyclopediaViewObject);
                return;
            }
            detailPanel.gameObject.SetActive(false);
            listPanel.SetActive(true);
            ShowList(encyclopediaType, descs.TryGetValue(encyclopediaType, out var desc) && desc);
        }

        //! 並び替えウィンドウで決めた条件で今の一覧を並べ直す
        public void UpdatePanel(bool desc)
        {
            // The direction is stored before redrawing, so leaving the tab and coming back keeps
            // it.
            descs[CurrentEncyclopediaType] = desc;
            ShowList(CurrentEncyclopediaType, desc);
        }

        //! 一覧で押された項目を選ぶ
        public void OpenView(EncyclopediaViewBase.EncyclopediaViewObject encyclopediaViewObject)
        {
            selectedName.text = encyclopediaViewObject.Name;
            selectedDescription.text = encyclopediaViewObject.Description;
        }

        //! 詳細を閉じて元の一覧へ戻る
        public void CloseDetail(EncyclopediaType encyclopediaType)
        {
            detailPanel.gameObject.SetActive(false);
            listPanel.SetActive(true);
            ShowList(encyclopediaType, descs.TryGetValue(encyclopediaType, out var desc) && desc);
        }

        private void ShowList(EncyclopediaType encyclopediaType, bool desc)
        {
            // The template is hidden on every rebuild, so only its clones appear in the list.
            cellTemplate.gameObject.SetActive(false);
            // Old cells are queued for destruction and dropped from the list before the new ones
            // are added.
            cells.ForEach(c => Destroy(c.gameObject));
            cells.Clear();
            var status = sortStatuses.TryGetValue(encyclopediaType, out var s) ? s : null;
            foreach (var obj in EncyclopediaSortManager.Apply(Objects(encyclopediaType), status, desc))
            {
                var cell = Instantiate(cellTemplate, cellTemplate.transform.parent);
                // Cells are named by type and id, e.g. Item7.
                cell.name = $"{obj.EncyclopediaType}{obj.Id}";
                cell.gameObject.SetActive(true);
                // When a cell reports a selection, only that cell is marked and all others are
                // cleared. Matching the cell reference as well as the id keeps a single selection
                // even when two entries share an id, as weapons and accessories can.
                cell.Initialize(encyclopediaType, obj, id => cells.ForEach(c => c.SelectCell(c.Id == id && c == cell)));
                cells.Add(cell);
            }
        }

        //! マスターデータから一覧の項目を作る キャラとスピリットは進化前から最終進化までを一つにまとめる
        private static IEnumerable<EncyclopediaListCell.EncyclopediaObjectData> Objects(EncyclopediaType encyclopediaType)
        {
            var master = MasterDataManager.Instance;
            switch (encyclopediaType)
            {
                case EncyclopediaType.Chara:
                    // Characters are grouped by root id. The entry uses the member with the
                    // highest CurrentEvolution and lists every member id in evolution order, e.g.
                    // ids 10, 11 and 12 sharing root 10 give entry 10 showing 12, with steps 10,
                    // 11, 12.
                    return master.MMonsters.GroupBy(m => m.RootMonsterId).Select(g => Data(EncyclopediaType.Chara, g.Key,
                        g.OrderBy(m => m.CurrentEvolution).Last(), g.OrderBy(m => m.CurrentEvolution).Select(m => m.Id)));
                case EncyclopediaType.Spirit:
                    return master.MSpirits.GroupBy(s => s.RootMSpiritId).Select(g => Data(EncyclopediaType.Spirit, g.Key,
                        g.OrderBy(s => s.CurrentEvolution).Last(), g.OrderBy(s => s.CurrentEvolution).Select(s => s.Id)));
                case EncyclopediaType.Equipment:
                    // The Equipment tab merges weapons and accessories, and each entry keeps its
                    // own Weapon or Accessory type.
                    return master.MWeapons.Select(w => Data(EncyclopediaType.Weapon, w.Id, w))
                        .Concat(master.MAccessories.Select(a => Data(EncyclopediaType.Accessory, a.Id, a)));
                case EncyclopediaType.Item:
                    return master.MItems.Select(i => Data(EncyclopediaType.Item, i.Id, i));
                case EncyclopediaType.Material:
                    return master.MMaterials.Select(m => Data(EncyclopediaType.Material, m.Id, m));
                case EncyclopediaType.Food:
                    return master.MFoods.Select(f => Data(EncyclopediaType.Food, f.Id, f));
                default:
                    // Types without a case here, such as Detail, give an empty list.
                    return Enumerable.Empty<EncyclopediaListCell.EncyclopediaObjectData>();
            }
        }

        //! マスターデータにあるものは図鑑に載る
        private static EncyclopediaListCell.EncyclopediaObjectData Data(EncyclopediaType type, int id, object masterData, IEnumerable<int> evolutionIds = null)
        {
            // Every entry and every evolution step is marked owned. Without evolution ids, the
            // entry's own id is its only step.
            return new EncyclopediaListCell.EncyclopediaObjectData
            {
                EncyclopediaType = type,
                Id = id,
                Owned = true,
                MasterData = masterData,
                EvolutionIdList = (evolutionIds ?? new[] { id }).Select(e => new EncyclopediaListCell.EncyclopediaEvolutionObject { Id = e, Owned = true }).ToList(),
            };
        }
    }
}
