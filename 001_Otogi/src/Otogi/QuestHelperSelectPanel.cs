/*
 * Helper selection panel. Show clears earlier cells, brings the panel to the front and requests
 * the helper list, cloning the template cell once per helper. Picking a helper stores it in the
 * QuestListPanel's quest data and starts the quest with the chosen location, quest, party and raid
 * id. It then moves to the battle scene with the returned battle id. Every subscription goes into
 * one CompositeDisposable that Clear empties along with the cells, so pressing back or calling
 * Show again cancels pending requests and click handlers.
 */
using System.Collections.Generic;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 出撃前に助っ人(他のプレイヤーのモンスター)を選ぶパネル 選ぶとクエストを始めて戦闘へ
    /// 選んだクエストとパーティはQuestListPanelのQuestDataにある
    /// </summary>
    public class QuestHelperSelectPanel : MonoBehaviour
    {
        //! 助っ人のセル (ItemIcon, 名前のText, Button)
        [SerializeField] private GameObject templateCellGO;
        [SerializeField] private Button backButton;

        /// <summary>
        /// Clones made for the current list; Clear destroys them.
        /// </summary>
        private readonly List<GameObject> cellGOList = new List<GameObject>();
        private readonly CompositeDisposable autoDisposable = new CompositeDisposable();

        public void Show(bool canLoop, bool isParticipation)
        {
            Clear();
            gameObject.SetActive(true);
            // As the last sibling, the panel is drawn over its siblings.
            transform.SetAsLastSibling();
            // Back clears before hiding, which also drops a helper request that has not answered
            // yet.
            backButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => { Clear(); gameObject.SetActive(false); }).AddTo(autoDisposable);

            OtogiApiClientCreator.Instance.GetApiClient<QuestClient>().GetHelperListAsync().ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    foreach (var helper in response.Result)
                    {
                        var cellGO = Instantiate(templateCellGO, templateCellGO.transform.parent, false);
                        // The ?. skips the icon when a cell has no ItemIcon.
                        cellGO.GetComponentInChildren<ItemIcon>()?.SetItem(ItemType.Monster, helper.MMonsterId);
                        cellGO.GetComponentInChildren<Text>().text = string.Format("{0} Lv.{1}{2}", helper.PlayerName, helper.PlayerLevel, helper.IsFriend ? " (好友)" : string.Empty);
                        var selected = helper;
                        // Take(1) lets each cell start the quest only once.
                        cellGO.GetComponent<Button>().OnClickAsObservableWithEffect().Take(1)
                            .Subscribe(_ => StartQuest(selected, canLoop, isParticipation)).AddTo(autoDisposable);
                        cellGO.SetActive(true);
                        cellGOList.Add(cellGO);
                    }
                })
                .AddTo(autoDisposable);
        }

        private void StartQuest(QuestHelperUMonsterViewModel helper, bool canLoop, bool isParticipation)
        {
            // Quest data comes from whichever QuestListPanel FindObjectOfType finds, so one must
            // be loaded.
            var questData = FindObjectOfType<QuestListPanel>().QuestData;
            questData.SelectedQuestHelperUMonsterViewModel = helper;
            QuestService.StartQuest(questData.SelectedLocationViewModel.Id, questData.SelectedQuestViewModel.Id,
                    questData.SelectedUPartyCategoryViewModel.Id, helper.UMonsterId, raidId: questData.UraidId)
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    // The response must carry a battle id, because BattleId.Value is read
                    // directly.
                    SceneChanger.Instance.ToAdventure(GlobalDataManager.Instance.QuestDetailsViewModel.Value.BeforeMSceneId, UnityConstants.UnitySceneNames.Battle, new Battle.BattleClient.SceneStartParameters
                    {
                        BattleId = response.BattleId.Value,
                        LocationId = questData.SelectedLocationViewModel.Id,
                        QuestId = questData.SelectedQuestViewModel.Id,
                        PartyCategoryId = questData.SelectedUPartyCategoryViewModel.Id,
                        HelperId = helper.UMonsterId,
                        IsParticipation = isParticipation,
                        CanLoop = canLoop,
                        NextScene = UnityConstants.UnitySceneNames.Battle,
                    }, true);
                })
                .AddTo(autoDisposable);
        }

        private void Clear()
        {
            // Subscriptions are disposed before the cells are destroyed, so no handler runs on a
            // destroyed cell.
            autoDisposable.Clear();
            foreach (var cellGO in cellGOList)
            {
                Destroy(cellGO);
            }
            cellGOList.Clear();
        }
    }
}
