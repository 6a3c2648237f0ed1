/*
 * Fills a quest mission panel from a view model. The background, icon and cleared-mark sprites
 * come from the battle API's sprite manager, looked up by number and group name. The reward icon,
 * names, quantity and cleared state are then copied from the data.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Otogi.ApiClients;
using System;
using Otogi;
using Otogi.Battle;
using UniRx;
using Cute;
public class MissionPanel : MonoBehaviour
{
    [SerializeField]
    Image background;

    [SerializeField]
    Image missionIconBackground;

    [SerializeField]
    Image missionIcon;

    [SerializeField]
    Image missionIconFrame;

    [SerializeField]
    Image itemIcon;

    [SerializeField]
    Image clearedIcon;

    [SerializeField]
    Image ItemCountBackground;

    [SerializeField]
    Text description;

    [SerializeField]
    Text ItemName;

    [SerializeField]
    Text itemCount;

    public void Initialize(QuestMissionViewModel data, BattleClientApi api)
    {

        // The Sliced type lets the background stretch using its sprite borders.
        background.sprite = api.BattleSpriteManager.GetSprite(16, "Pop");
        background.type = Image.Type.Sliced;

        ItemCountBackground.sprite = api.BattleSpriteManager.GetSprite(18, "Pop");
        missionIconBackground.sprite = api.BattleSpriteManager.GetSprite(17, "Pop");

        missionIcon.sprite = api.BattleSpriteManager.GetSprite(17, "QuestPrep");
        missionIconFrame.sprite = api.BattleSpriteManager.GetSprite(16, "QuestPrep");
        clearedIcon.sprite = api.BattleSpriteManager.GetSprite(18, "QuestPrep");

        api.BattleClientInterface.SetItemIcon(data.Reward.ItemType, data.Reward.ItemId, itemIcon);
        ItemName.text = data.Reward.ItemName;
        description.text = data.Name;
        itemCount.text = data.Reward.Quantity.ToString();
        // The cleared sprite is always assigned above; only whether it is drawn depends on
        // IsCompleted.
        clearedIcon.enabled = data.IsCompleted;
    }
}
