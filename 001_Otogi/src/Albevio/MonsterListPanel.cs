/*
 * Shows the player's monsters in a pool of cells that grows on demand and is reused: cells past
 * the end of the current list are hidden, not destroyed. The list comes from the caller or, when
 * it is null, from UMonstersClient. Clicks on any cell are forwarded through one subject that
 * OnMonsterSelectAsObservable exposes. SortedMonsterData lets the scene's MonsterSortManager
 * decide an order and then redraws the list in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Albevio.ApiClients;
using Otogi;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;

namespace Albevio
{
    /// <summary>
    /// 所持モンスターの一覧 押されたセルを流す 並び替えはシーンのMonsterSortManagerで選ぶ
    /// </summary>
    public class MonsterListPanel : MonoBehaviour
    {
        [SerializeField] private MonsterListCell cellPrefab;
        [SerializeField] private Transform content;
        [SerializeField] private MonsterSortManager sortManager;

        private readonly List<MonsterListCell> cells = new List<MonsterListCell>();
        /// <summary>
        /// One subject serves all cells, so subscribers receive every cell's click along with the
        /// cell itself.
        /// </summary>
        private readonly Subject<MonsterListCell> onMonsterSelect = new Subject<MonsterListCell>();

        //! 表示している一覧(並び替え後)
        public List<UMonsterDetailViewModel> MonsterDetailList { get; private set; } = new List<UMonsterDetailViewModel>();

        /// <summary>
        /// 一覧を表示する nullなら所持モンスターをサーバーから読み込む
        /// </summary>
        public void UpdateMonsterContent(List<UMonsterDetailViewModel> monsters)
        {
            if (monsters != null)
            {
                ShowMonsters(monsters);
                return;
            }
            // The subscription is tied to this component, so a response that arrives after the
            // panel is destroyed is not drawn.
            OtogiApiClientCreator.Instance.GetApiClient<UMonstersClient>().GetUMonstersAsync().ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response => ShowMonsters(response.Result))
                .AddTo(this);
        }

        public IObservable<MonsterListCell> OnMonsterSelectAsObservable()
        {
            return onMonsterSelect;
        }

        /// <summary>
        /// そのモンスターのセルだけ選択中にする
        /// </summary>
        public void EnableSelectedIcon(int uMonsterId)
        {
            foreach (var cell in cells)
            {
                // A cell whose id differs loses the icon, so only cells matching uMonsterId show
                // it.
                cell.SelectedIcon.gameObject.SetActive(cell.UMonsterDetail.Id == uMonsterId);
            }
        }

        /// <summary>
        /// 並び替えの決定を待ち、並べた一覧を表示する
        /// </summary>
        public void SortedMonsterData(List<UMonsterDetailViewModel> monsters)
        {
            // Each call adds a subscription that redraws the list whenever the sort manager emits
            // a decision for these monsters.
            sortManager.DecisionAsObservable(monsters).Subscribe(ShowMonsters).AddTo(this);
        }

        private void ShowMonsters(List<UMonsterDetailViewModel> monsters)
        {
            MonsterDetailList = monsters;
            // Only the missing cells are created, e.g. with 5 cells and 8 monsters three are
            // added, and each new cell's click is forwarded once.
            for (var i = cells.Count; i < monsters.Count; i++)
            {
                var cell = Instantiate(cellPrefab, content, false);
                cell.OnClickAsObservable().Subscribe(onMonsterSelect.OnNext).AddTo(cell);
                cells.Add(cell);
            }
            for (var i = 0; i < cells.Count; i++)
            {
                // With 8 cells and 3 monsters, cells 0 to 2 get data and cells 3 to 7 are hidden
                // but kept for reuse.
                cells[i].gameObject.SetActive(i < monsters.Count);
                if (i < monsters.Count)
                {
                    cells[i].SetMonsterData(monsters[i]);
                }
            }
        }
    }
}
