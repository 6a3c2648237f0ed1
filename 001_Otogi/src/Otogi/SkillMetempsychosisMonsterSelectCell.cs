/*
 * Selectable spirit cell: SetSpirit stores the spirit, names the object and draws the icon, level
 * and lock mark, while the Selected property keeps the flag and its mark in step.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 転生で選ぶ精霊の一つ 押されたらOnClickActionを呼ぶ (お気に入り・編成中は選べない)
    /// </summary>
    public class SkillMetempsychosisMonsterSelectCell : MonoBehaviour
    {
        [SerializeField] private Button button;
        [SerializeField] private ItemIcon icon;
        [SerializeField] private Text levelText;
        [SerializeField] private GameObject selectedMark;
        [SerializeField] private GameObject lockedMark;

        public USpiritViewModel2 USpirit { get; private set; }

        public Action OnClickAction { get; set; }

        private bool selected;
        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                selectedMark.SetActive(value);
            }
        }

        private void Awake()
        {
            // A click calls whatever OnClickAction holds at that moment; with none set, nothing
            // happens.
            button.OnClickAsObservableWithEffect().Subscribe(_ => OnClickAction?.Invoke()).AddTo(this);
        }

        public void SetSpirit(USpiritViewModel2 uSpirit)
        {
            USpirit = uSpirit;
            name = $"Spirit{uSpirit.Id}";
            icon.SetItem(ItemType.Spirit, uSpirit.MSpiritId);
            levelText.text = $"Lv.{uSpirit.Level}";
            // The lock mark follows Fav or IsInSlot; clicks still reach OnClickAction, so the
            // owner decides what a locked cell does.
            lockedMark.SetActive(uSpirit.Fav || uSpirit.IsInSlot);
            // Reapplies the current flag so a reused cell shows its selection.
            selectedMark.SetActive(selected);
        }
    }
}
