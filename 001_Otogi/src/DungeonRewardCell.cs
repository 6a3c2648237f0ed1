/*
 * Shows one star-threshold reward: the required star count, the item icon and the quantity. Both
 * completion markers are switched on or off together by whether the reward was already received.
 */
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;

public class DungeonRewardCell : MonoBehaviour
{

    [SerializeField]
    private GameObject medalComplete;
    [SerializeField]
    private Text rateText;
    [SerializeField]
    private Otogi.ItemIcon rewardItemIcon;
    [SerializeField]
    private Text rewardQuantityText;
    [SerializeField]
    private GameObject rewardComplete;


    public void SetUp(DungeonRewardViewModel data)
    {
        medalComplete.SetActive(data.IsReceived);
        rateText.text = data.StarsRequired.ToString();
        rewardItemIcon.SetItem(data.ItemType, data.ItemId, null);
        rewardQuantityText.text = data.Quantity.ToString();
        rewardComplete.SetActive(data.IsReceived);
    }

}
