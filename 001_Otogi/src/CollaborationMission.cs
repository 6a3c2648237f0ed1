/*
 * Fills a mission row. It sets the description, then binds each fixed reward slot to the reward at
 * the same index and hides slots that have no reward.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Cute;
using Otogi.ApiClients;

public class CollaborationMission : MonoBehaviour
{
    // ミッション名
    [SerializeField] Text description;
    // ミッション報酬
    [SerializeField] CollaborationMissionReward[] rewards;

    public void SetMissionViewModel(CollaborationMissionViewModel mission, Dictionary<string, Sprite> assets)
    {

        description.text = mission.Description;
        for (int i = 0; i < rewards.Length; i++)
        {
            // ElementAtOrDefault returns null past the end of the list. With 3 slots and 2
            // rewards, the third slot is hidden.
            var item = mission.Rewards.ElementAtOrDefault(i);
            rewards[i].gameObject.SetActive(item != null);

            if (item != null)
            {
                var isCompleat = mission.IsComplete == null ? false : mission.IsComplete.Value;
                rewards[i].SetRewardViewModel(item, assets, isCompleat);
            }
        }
    }
}
