/*
 * Shows one collaboration mission reward in one of two icon styles. A reward with an image path
 * uses a sprite from the supplied assets dictionary. Otherwise, a reward with both a type and an
 * id uses the item icon and a name looked up by type. A reward with neither is blanked. In the
 * first two cases the completion mark follows the caller's flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cute;
using Otogi;
using Otogi.ApiClients;

public class CollaborationMissionReward : MonoBehaviour
{
    [SerializeField] Text itemName;

    [SerializeField] ItemIcon iconOtogi;

    [SerializeField] Image iconParnter;
    // アイテム数
    [SerializeField] Text quantity;
    // クリア（済）
    [SerializeField] Image compleat;
  
    public void SetRewardViewModel(CollaborationMissionRewardViewModel reward, Dictionary<string, Sprite> assets, bool isCompleat)
    {
        // The image path takes priority: when it is set, ItemType and ItemId are not read. The
        // path must be a key in assets, or the dictionary indexer throws.
        if (!string.IsNullOrWhiteSpace(reward.ItemImagePath))
        {
            iconParnter.gameObject.SetActive(true);
            iconOtogi.gameObject.SetActive(false);
            compleat.gameObject.SetActive(isCompleat);
            itemName.text = reward.ItemName;
            iconParnter.sprite = assets[reward.ItemImagePath];
        }
        else
        {
            // Both nullable fields must be set, because the casts below depend on them having
            // values.
            if(reward.ItemType != null 
            && reward.ItemId != null)
            {
                iconParnter.gameObject.SetActive(false);
                iconOtogi.gameObject.SetActive(true);
                iconOtogi.SetItem((ItemType)reward.ItemType, (int)reward.ItemId, null);
                compleat.gameObject.SetActive(isCompleat);

                // Most types take their name from the matching master table, indexed by ItemId.
                // Recipe, Money and Gem use fixed labels, so their id plays no part in the name.
                switch ((ItemType)reward.ItemType)
                {
                    case ItemType.Weapon:
                        itemName.text = MasterDataManager.Instance.MWeapons[(int)reward.ItemId].Name;
                        break;
                    case ItemType.Accessory:
                        itemName.text = MasterDataManager.Instance.MAccessories[(int)reward.ItemId].Name;
                        break;
                    case ItemType.Item:
                        itemName.text = MasterDataManager.Instance.MItems[(int)reward.ItemId].Name;
                        break;
                    case ItemType.Food:
                        itemName.text = MasterDataManager.Instance.MFoods[(int)reward.ItemId].Name;
                        break;
                    case ItemType.Material:
                        itemName.text = MasterDataManager.Instance.MMaterials[(int)reward.ItemId].Name;
                        break;
                    case ItemType.Recipe:
                        itemName.text = "製作手冊";
                        break;
                    case ItemType.Money:
                        itemName.text = "黃金";
                        break;
                    case ItemType.Gem:
                        itemName.text = "寶石";
                        break;
                    case ItemType.Skill:
                        itemName.text = MasterDataManager.Instance.MSkills[(int)reward.ItemId].Name;
                        break;
                    case ItemType.Monster:
                        itemName.text = MasterDataManager.Instance.MMonsters[(int)reward.ItemId].Name;
                        break;
                    case ItemType.Trophy:
                        itemName.text = MasterDataManager.Instance.MTrophies[(int)reward.ItemId].Name;
                        break;
                    case ItemType.Spirit:
                        itemName.text = MasterDataManager.Instance.MSpirits[(int)reward.ItemId].Name;
                        break;
                    default:
                        break;
                }                    
            }
            else
            {
                // When there is no image path and no type and id, all visuals are hidden and the
                // texts are emptied. The early return keeps quantity blank instead of printing the
                // count.
                iconParnter.gameObject.SetActive(false);
                iconOtogi.gameObject.SetActive(false);
                compleat.gameObject.SetActive(false);
                itemName.text = string.Empty;
                quantity.text = string.Empty;
                return;
            }
        }

        // Both the image-path branch and the type-and-id branch reach this line.
        quantity.text = reward.Quantity.ToString();
    }
}
