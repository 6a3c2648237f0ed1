/*
 * Panel holding the characters chosen for sale reservation, kept in the order they were picked.
 * Both the reserve list cells and the panel's own cells call Toggle. Every change rebuilds the
 * shown list and the count label from SellItemDataList.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 売却予約に選んだ角色 選んだ順に並べ、押すと外す
    /// </summary>
    public class ReserveSelectedPanel : MonoBehaviour
    {
        public class SellItemData
        {
            public int Id;
            public int MId;
            public int Level;
        }

        [SerializeField] private RespondToLayoutElement list;
        [SerializeField] private Text countText;

        public List<SellItemData> SellItemDataList { get; } = new List<SellItemData>();

        //! 選ばれていなければ加え、選ばれていれば外す
        public void Toggle(int id, int mId, int level)
        {
            // Matching is by Id only, so a second toggle with the same id removes the entry
            // whatever its MId or level.
            var selected = SellItemDataList.FirstOrDefault(d => d.Id == id);
            if (selected != null) SellItemDataList.Remove(selected);
            else SellItemDataList.Add(new SellItemData { Id = id, MId = mId, Level = level });
            Refresh();
        }

        public void Clear()
        {
            SellItemDataList.Clear();
            Refresh();
        }

        private void Refresh()
        {
            countText.text = SellItemDataList.Count.ToString();
            // Each shown cell toggles its own id, so pressing a selected cell removes it from the
            // selection.
            list.Setting(SellItemDataList.ToArray(), (data, obj) => obj.GetComponent<ReserveSelectPrefabData>()
                .SetUp(data.MId, data.Id, ItemType.Monster, data.Level, cell => Toggle(data.Id, data.MId, data.Level)));
        }
    }
}
