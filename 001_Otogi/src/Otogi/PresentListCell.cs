/*
 * Fills one gift row from a gift box item: the icon by item type and gift item id, the title, and
 * the count in the form x3.
 */
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// プレゼントボックスの一行 贈り物のアイコン、題名、数
    /// </summary>
    public class PresentListCell : MonoBehaviour
    {
        [SerializeField] private ItemIcon icon;
        [SerializeField] private Text title;
        [SerializeField] private Text count;

        public void SetUp(UGiftBoxItemViewModel item)
        {
            icon.SetItem(item.ItemType, item.MGiftItemId);
            title.text = item.Title;
            count.text = $"x{item.Num}";
        }
    }
}
