/*
 * Shows the spirits chosen for reincarnation in a fixed set of slot cells, keeping their ids in
 * uSpiritIdList (no duplicates, at most 10). Adds and removes go through two subjects, so requests
 * from the select panel and clicks on a slot share one handler each. Every add or remove also
 * informs the estimate panel. A remove also tells the select panel to unselect the matching cell.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Otogi.ApiClients;

namespace Otogi
{
    public class SpiritReincarnationTargetSpiritPanel : MonoBehaviour
    {
        [Serializable]
        private class SpiritCellData
        {
            [SerializeField] ItemIcon icon;
            [SerializeField] UnityEngine.UI.Text levelLabel;

            public UnityEngine.UI.Button Button;
            /// <summary>
            /// Not serialized, so every slot starts empty at runtime; null marks a free slot.
            /// </summary>
            [NonSerialized] public int? USpiritId;

            public void AddContent(USpiritViewModel2 uSpirit)
            {
                USpiritId = uSpirit.Id;

                levelLabel.text = $"Lv.{uSpirit.Level}";

                // The icon is looked up by the master spirit's root id rather than the spirit's
                // own, and is shown only once loading calls back.
                icon.SetItem(ItemType.Spirit, MasterDataManager.Instance.MSpirits[uSpirit.MSpiritId].RootMSpiritId, () =>
                {
                    icon.gameObject.SetActive(true);
                });

                // Moving the icon to the first sibling draws it behind the cell's other children,
                // such as the level label.
                icon.transform.SetAsFirstSibling();
            }

            public void RemoveContent()
            {
                USpiritId = null;
                levelLabel.text = String.Empty;

                icon.gameObject.SetActive(false);
            }
        }

        [SerializeField] SpiritReincarnationTargetSpiritPanel.SpiritCellData[] spiritCellsData;
        [SerializeField] SpiritReincarnationSpiritSelectPanel spiritSelectPanel;
        [SerializeField] SpiritReincarnationEstimatePanel estimatePanel;

        List<int> uSpiritIdList = new List<int>();

        Subject<USpiritViewModel2> addSubject = new Subject<USpiritViewModel2>();
        Subject<int> removeSubject = new Subject<int>();

        public int SelectCount { get { return uSpiritIdList.Count(); } }
        public List<int> USpiritIdList { get { return uSpiritIdList; } }

        void Awake()
        {
            foreach (var cell in spiritCellsData)
            {
                // A click on a filled slot removes that spirit; empty slots ignore clicks.
                cell.Button.OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        if (cell.USpiritId != null)
                            removeSubject.OnNext(cell.USpiritId.Value);
                    })
                    .AddTo(this);
            }

            InitTargetSpiritPanel();
        }

        void InitTargetSpiritPanel()
        {
            addSubject
                .Subscribe(uSpirit =>
                {
                    // The estimate panel is notified before the limit and duplicate checks run.
                    estimatePanel.AddEstimateData(uSpirit);

                    if (uSpiritIdList.Count < 10 && !uSpiritIdList.Contains(uSpirit.Id))
                    {
                        uSpiritIdList.Add(uSpirit.Id);

                        // Takes the first free slot. If none is free, the id is still recorded but
                        // no slot shows it.
                        var cellData = spiritCellsData.Where(sd => sd.USpiritId == null).FirstOrDefault();
                        if (cellData != null)
                        {
                            cellData.AddContent(uSpirit);
                        }
                    }
                })
                .AddTo(this);

            removeSubject
                .Subscribe(uSpiritId =>
                {
                    estimatePanel.RemoveEstimateData(uSpiritId);

                    if (uSpiritIdList.Count > 0 && uSpiritIdList.Contains(uSpiritId))
                    {
                        uSpiritIdList.Remove(uSpiritId);

                        var cellData = spiritCellsData.Where(sd => sd.USpiritId == uSpiritId).FirstOrDefault();

                        if (cellData != null)
                        {
                            // Unselects the matching cell in the select panel, so a removal
                            // started from a slot also clears the list selection.
                            spiritSelectPanel.RemoveUSpiritListData(cellData.USpiritId.Value);
                            cellData.RemoveContent();
                        }
                    }
                })
                .AddTo(this);
        }

        public void AddUSpiritData(USpiritViewModel2 uSpirit)
        {
            addSubject.OnNext(uSpirit);
        }

        public void RemoveUSpiritData(USpiritViewModel2 uSpirit)
        {
            removeSubject.OnNext(uSpirit.Id);
        }

        public void ResetView()
        {
            // Clears ids and slots only; the estimate panel and the select panel's cells are left
            // as they are.
            uSpiritIdList = new List<int>();

            foreach (var spiritData in spiritCellsData)
                spiritData.RemoveContent();
        }
    }
}
