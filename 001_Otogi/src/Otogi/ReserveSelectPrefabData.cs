/*
 * Fills one selectable entry with an item icon, a level label and a click callback, and passes the
 * entry itself to that callback on each click.
 */
using Otogi.ApiClients;
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Otogi
{
    public class ReserveSelectPrefabData : MonoBehaviour
    {
        [SerializeField] private ItemIcon Icon = default;
        [SerializeField] private Button Button = default;
        [SerializeField] private Text Level = default;

        /// <summary>
        /// Keeps its previous value, or 0 on a new instance, when SetUp receives a null iconId.
        /// </summary>
        public int Id { get; private set; }

        public void SetUp(int? iconId, int? id, ItemType itemType, int? level, Action<ReserveSelectPrefabData> action)
        {
            if (iconId != null) Id = id.Value;
            if (iconId != null) Icon.SetItem(itemType, iconId.Value);
            // The label reads "Lv.5" for a Skill or Monster with level 5; other item types or a
            // null level clear it.
            if (level != null)
            {
                if (itemType == ItemType.Skill || itemType == ItemType.Monster)
                    Level.text = $"Lv.{level}";
                else
                    Level.text = string.Empty;
            }
            else
                Level.text = string.Empty;

            // Clears earlier onClick listeners so that calling SetUp again on the same instance
            // does not keep them.
            Button.onClick.RemoveAllListeners();
            Button.OnClickAsObservableWithEffect().Subscribe(_ => action(this));
        }
    }
}
