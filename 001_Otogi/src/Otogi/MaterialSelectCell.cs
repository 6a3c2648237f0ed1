/*
 * One slot in a material selection list, showing a material icon and a count, with the ids kept
 * for reading back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 強化に使う素材の一つ 空き枠はIdがない
    /// </summary>
    public class MaterialSelectCell : MonoBehaviour
    {
        [SerializeField] private ItemIcon icon;
        [SerializeField] private Text countText;

        //! 選んだ素材のId (空き枠はnull)
        public int? Id { get; private set; }
        //! 素材のマスターId
        public int MasterId { get; private set; }

        /// <summary>
        /// Pass a null id for an empty slot. The count is shown as "×" followed by the number.
        /// </summary>
        public void SetMaterial(int? id, int masterId, int count)
        {
            Id = id;
            MasterId = masterId;
            icon.SetItem(ItemType.Material, masterId);
            countText.text = $"×{count}";
        }
    }
}
