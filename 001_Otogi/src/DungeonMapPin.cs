/*
 * Sets up a dungeon map pin. Each medal is shown or hidden by the quest's matching
 * mission-completion flag. A click passes the quest, the restricted monster ids, the location id
 * and the dungeon event id to the supplied callback.
 */
using System.Collections.Generic;
using UnityEngine;
using Otogi;
using Otogi.ApiClients;
using UnityEngine.UI;
using UniRx;

public class DungeonMapPin : MonoBehaviour
{
    [SerializeField] private Button questButton;
    [SerializeField] private GameObject[] medals;

    private int questId;

    public void SetUp(DungeonQuestViewModel questData, List<int> restrictedMonsterIds, System.Action<DungeonQuestViewModel, List<int>, int, int> action, int locationId, int dungeonEventId)
    {
        int index = 0;
        foreach (var medal in medals)
        {
            // MissionCompleteStatus needs at least as many entries as there are medals, in the
            // same order.
            medal.SetActive(questData.MissionCompleteStatus[index]);
            index++;
        }

        questId = questData.Id;

        questButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            action(questData, restrictedMonsterIds, locationId, dungeonEventId);
        })
            .AddTo(this);
    }
}
