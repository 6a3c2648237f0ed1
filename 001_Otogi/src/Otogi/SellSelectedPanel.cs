/*
 * Selection holder for the sell screen: Toggle and Clear change SellItemDataList and then redraw
 * the count and the gold total.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 売却画面で選んだものの一覧 選んだ数と売却額を表示する
    /// </summary>
    public class SellSelectedPanel : MonoBehaviour
    {
        public class SellItemData
        {
            public int Id;
            public int MId;
            public ItemType ItemType;
            public int Rarity;
            public int Level;
            //! 売却額 (マスターに売値のないものはnull)
            public int? SellValue;
            public bool IsPreset;
            public bool Fav;
            public WeaponCategory WeaponCategory;
            public Lanvinex.BattleEngine.Models.SkillCategory SkillCategory;
            public SlotRank SlotRank;
            public bool Evolved;
        }

        [SerializeField] private Text countText;
        [SerializeField] private Text valueText;

        public List<SellItemData> SellItemDataList { get; } = new List<SellItemData>();

        //! 選ばれていなければ加え、選ばれていれば外す
        public void Toggle(SellItemData data)
        {
            // Remove uses reference equality because SellItemData defines no Equals; toggling the
            // same cached instance a second time removes it.
            if (!SellItemDataList.Remove(data))
            {
                SellItemDataList.Add(data);
            }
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
            // Null values count as zero: values 100, null and 250 show "350G".
            valueText.text = $"{SellItemDataList.Sum(sd => sd.SellValue ?? 0)}G";
        }
    }
}
