/*
 * Loads the player's spirit list from the API once, sorts it with the sort manager and fills the
 * layout element with one selectable cell per spirit. Clicking a cell toggles its selection and
 * forwards the spirit to the target panel, which holds at most 10. The target panel calls back
 * into RemoveUSpiritListData to unselect a cell when a spirit leaves it. Favourite or slotted
 * spirits get no click action, so they can never be selected.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Otogi.ApiClients;

namespace Otogi
{
    public class SpiritReincarnationSpiritSelectPanel : MonoBehaviour
    {
        [SerializeField] RespondToLayoutElement respond;
        [SerializeField] SpiritReincarnationTargetSpiritPanel targetPanel;
        [SerializeField] SpiritSortManager sortManager;

        List<USpiritViewModel2> uSpiritList;

        public List<USpiritViewModel2> USpiritList { get { return uSpiritList; } }

        public void InitializeSpiritContent(Subject<Unit> onSceneInitialized)
        {
            // On a repeat call the cached list is reused without a request, and onSceneInitialized
            // is not signalled.
            if (uSpiritList != null)
            {
                SetContentToRespondToLayoutElement();
                return;
            }

            // ObserveOnMainThread moves the handler onto Unity's main thread, where scene objects
            // may be touched. AddTo ties the subscription to this component's lifetime.
            OtogiApiClientCreator.Instance.GetApiClient<USpiritsClient>().GetSpiritsListAsync(null, null)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    uSpiritList = response.Result;
                    uSpiritList = sortManager.GetSortList(uSpiritList);

                    // OnNext then OnCompleted makes the init signal fire once and close the
                    // subject.
                    onSceneInitialized.OnNext(Unit.Default);
                    onSceneInitialized.OnCompleted();

                    SetContentToRespondToLayoutElement();
                })
                .AddTo(this);
        }

        public void RemoveUSpiritListData(int uSpiritId)
        {
            // Stops at the first cell whose spirit id matches, so only one cell is unselected.
            foreach (Transform transform in respond.transform)
            {
                var cell = transform.GetComponent<SkillMetempsychosisMonsterSelectCell>();

                if (cell.USpirit != null && cell.USpirit.Id == uSpiritId)
                {
                    cell.Selected = false;
                    return;
                }
            }
        }

        public void ResetView(List<USpiritViewModel2> forceUSpiritList)
        {
            // The new list replaces the cached one, so later InitializeSpiritContent calls reuse
            // it instead of fetching.
            uSpiritList = forceUSpiritList;

            foreach (Transform transform in respond.transform)
            {
                var cell = transform.GetComponent<SkillMetempsychosisMonsterSelectCell>();

                cell.Selected = false;
            }

            SetContentToRespondToLayoutElement();
        }

        private void SetContentToRespondToLayoutElement()
        {
            respond.Setting(uSpiritList.ToArray(), (uSpirit, obj) =>
            {
                var cellData = obj.GetComponent<SkillMetempsychosisMonsterSelectCell>();
                cellData.SetSpirit(uSpirit);

                // Clearing the action matters because cells are reused by the layout element and
                // may still hold a handler from a previous spirit.
                if (uSpirit.Fav || uSpirit.IsInSlot)
                {
                    cellData.OnClickAction = null;
                    return;
                }

                cellData.OnClickAction = () =>
                {
                    // At the limit only unselected cells are blocked: with SelectCount 10 a
                    // selected cell can still be toggled off, an unselected one does nothing.
                    if (targetPanel.SelectCount >= 10 && !cellData.Selected)
                        return;

                    cellData.Selected = !cellData.Selected;

                    if (cellData.Selected)
                        targetPanel.AddUSpiritData(uSpirit);
                    else
                        targetPanel.RemoveUSpiritData(uSpirit);
                };
            });
        }

        public void SortedSetContentToRespondToLayoutElement()
        {
            if (sortManager == null)
                return;

            // The sorted models only rebuild the cells; uSpiritList keeps its previous order.
            sortManager.DecisionAsObservable(uSpiritList)
                .Subscribe(models =>
                {
                    respond.Setting(models.ToArray(), (uSpirit, obj) =>
                    {
                        var cellData = obj.GetComponent<SkillMetempsychosisMonsterSelectCell>();
                        cellData.SetSpirit(uSpirit);

                        if (uSpirit.Fav || uSpirit.IsInSlot)
                        {
                            cellData.OnClickAction = null;
                            return;
                        }

                        cellData.OnClickAction = () =>
                        {
                            if (targetPanel.SelectCount >= 10 && !cellData.Selected)
                                return;

                            cellData.Selected = !cellData.Selected;

                            if (cellData.Selected)
                                targetPanel.AddUSpiritData(uSpirit);
                            else
                                targetPanel.RemoveUSpiritData(uSpirit);
                        };
                    });
                });
        }
    }
}
