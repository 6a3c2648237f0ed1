/*
 * Shows the monster that will receive a piece of equipment and, when the item is on a different
 * monster, that monster too, with a message naming it.
 */
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 選んだ装備をいま持っているモンスターと、装備させるモンスター 他のモンスターのものなら移すことを知らせる
    /// </summary>
    public class OrganizationDungeonEquipmentCharacters : MonoBehaviour
    {
        [SerializeField] private ItemIcon fromMonsterIcon;
        [SerializeField] private ItemIcon toMonsterIcon;
        [SerializeField] private Text messageText;

        public void Show(int? equippedMMonsterId, UMonsterDetailViewModel target)
        {
            toMonsterIcon.SetItem(ItemType.Monster, target.MMonsterId);
            // A null id means the item is unequipped, and an id equal to the target's means it is
            // already on the target; both hide the source icon and clear the message.
            var move = equippedMMonsterId.HasValue && equippedMMonsterId != target.MMonsterId;
            fromMonsterIcon.gameObject.SetActive(move);
            if (move)
            {
                fromMonsterIcon.SetItem(ItemType.Monster, equippedMMonsterId.Value);
            }
            messageText.text = move ? $"將從{MasterDataManager.Instance.MMonsters[equippedMMonsterId.Value].Name}移動裝備。" : string.Empty;
        }
    }
}
