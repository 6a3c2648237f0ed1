/*
 * Shows the star count, the whole days left in the phase and the dungeon's rewards. The rewards go
 * through the layout component, which passes each entry to DungeonRewardCell.SetUp.
 */
using Otogi;
using Otogi.ApiClients;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DungeonRewardPanel : MonoBehaviour
{

    [Header("Reward")]
    [SerializeField]
    private GameObject clearRewardScrollContent;
    [SerializeField]
    private GameObject clearRewardScrollCell;
    [SerializeField]
    private Otogi.RespondToLayoutElement respond;

    [Header("Other")]
    [SerializeField]
    private Text hasStars;
    [SerializeField]
    private Text limitDays;



   
    public void SetRewardPanel(DungeonViewModel datas,int hasStars)
    {
        this.hasStars.text = hasStars.ToString();
        // TimeSpan.Days truncates, so 2 days 23 hours shows 2.
        var days = datas.PhaseEndDate - DateTime.Now;
        limitDays.text = days.Days.ToString();

        respond.Clear();
        var notHasReward = datas.Rewards.Where(r => r.StarsRequired > hasStars).OrderBy(r=>r.StarsRequired);
        var hasReward = datas.Rewards.Where(r => r.StarsRequired <= hasStars).OrderBy(r => r.StarsRequired);
        // Rewards still out of reach come first, then the reached ones, each group in ascending
        // StarsRequired order; with 5 stars and thresholds 3, 6, 9 the order is 6, 9, 3.
        var rewardList = notHasReward.Concat(hasReward).ToArray();

        respond.Setting(rewardList, (data, obj) =>
         {

             obj.GetComponent<DungeonRewardCell>().SetUp(data);
         });
    }
}
