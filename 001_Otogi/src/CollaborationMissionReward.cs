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
            if(reward.ItemType != null 
            && reward.ItemId != null)
            {
                iconParnter.gameObject.SetActive(false);
                iconOtogi.gameObject.SetActive(true);
                iconOtogi.SetItem((ItemType)reward.ItemType, (int)reward.ItemId, null);
                compleat.gameObject.SetActive(isCompleat);

                switch ((ItemType)reward.ItemType)
                {
                    case ItemType.会心の一撃:
                        itemName.text = MasterDataManager.Instance.MWeapons[(int)reward.ItemId].Name;
                        break;
                    case ItemType.おまもり:
                        itemName.text = MasterDataManager.Instance.MAccessories[(int)reward.ItemId].Name;
                        break;
                    case ItemType.使用アイテム:
                        itemName.text = MasterDataManager.Instance.MItems[(int)reward.ItemId].Name;
                        break;
                    case ItemType.フード:
                        itemName.text = MasterDataManager.Instance.MFoods[(int)reward.ItemId].Name;
                        break;
                    case ItemType.製作素材:
                        itemName.text = MasterDataManager.Instance.MMaterials[(int)reward.ItemId].Name;
                        break;
                    case ItemType.レシピ:
                        itemName.text = "製作手冊";
                        break;
                    case ItemType.ゴールド:
                        itemName.text = "黃金";
                        break;
                    case ItemType.ジェム:
                        itemName.text = "寶石";
                        break;
                    case ItemType.スキルパネル:
                        itemName.text = MasterDataManager.Instance.MSkills[(int)reward.ItemId].Name;
                        break;
                    case ItemType.モンスター:
                        itemName.text = MasterDataManager.Instance.MMonsters[(int)reward.ItemId].Name;
                        break;
                    case ItemType.周回用:
                        itemName.text = MasterDataManager.Instance.MTrophies[(int)reward.ItemId].Name;
                        break;
                    case ItemType.スピリット:
                        itemName.text = MasterDataManager.Instance.MSpirits[(int)reward.ItemId].Name;
                        break;
                    default:
                        break;
                }                    
            }
            else
            {
                iconParnter.gameObject.SetActive(false);
                iconOtogi.gameObject.SetActive(false);
                compleat.gameObject.SetActive(false);
                itemName.text = string.Empty;
                quantity.text = string.Empty;
                return;
            }
        }

        quantity.text = reward.Quantity.ToString();
    }
}
