/*
 * One header slot that shows either a party member or a spirit slot. It remembers its position for
 * selection checks and, when clicked, emits the data object it was last set up with. Select and
 * Unselect change the highlight frame and the Selected flag together.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 編成の枠(または精霊のスロット)一つ 中のモンスター(精霊)を表示し、押されたら枠を流す
    /// </summary>
    public class OrganizationListPageHeaderElement : MonoBehaviour
    {
        [SerializeField] private Button button;
        [SerializeField] private ItemIcon icon;
        [SerializeField] private Text nameText;
        [SerializeField] private Text levelText;
        [SerializeField] private GameObject selectedFrame;

        /// <summary>
        /// Set by both Setup and SetupSpirit, so it holds the position from whichever was called
        /// last.
        /// </summary>
        private int position;
        private OrganizationUPartiesHeaderData data;
        private OrganizationUSlotsHeaderData spiritData;

        public bool Selected { get; private set; }

        /// <summary>
        /// The Select reads the field at click time, so clicks after a later Setup emit the new
        /// data; it stays null if only SetupSpirit was called.
        /// </summary>
        public IObservable<OrganizationUPartiesHeaderData> OnClickAsObservable =>
            button.OnClickAsObservableWithEffect().Select(_ => data);

        public IObservable<OrganizationUSlotsHeaderData> OnClickSpiritAsObservable =>
            button.OnClickAsObservableWithEffect().Select(_ => spiritData);

        public void Setup(OrganizationUPartiesHeaderData data)
        {
            this.data = data;
            position = data.Position;
            var uMonster = data.UParty?.UMonster;
            // A slot with no party, or a party with no monster, shows the empty icon and blank
            // texts.
            if (uMonster == null)
            {
                icon.SetNoneSprite(ItemType.Monster);
                nameText.text = string.Empty;
                levelText.text = string.Empty;
                return;
            }
            icon.SetItem(ItemType.Monster, uMonster.MMonsterId);
            nameText.text = uMonster.MMonster.Name;
            levelText.text = $"Lv.{uMonster.Level}";
        }

        public void SetupSpirit(OrganizationUSlotsHeaderData data)
        {
            spiritData = data;
            position = data.Position;
            // The attribute name is shown even when the slot holds no spirit.
            nameText.text = FormatHelper.Attribute(data.Attribute);
            levelText.text = string.Empty;
            var uSpirit = data.Slots?.USpirit;
            if (uSpirit == null)
            {
                icon.SetNoneSprite(ItemType.Spirit);
                return;
            }
            icon.SetItem(ItemType.Spirit, uSpirit.MSpiritId);
            levelText.text = $"Lv.{uSpirit.Level}";
        }

        public bool CheckSelectByPosition(int position) => this.position == position;

        public void Select()
        {
            Selected = true;
            selectedFrame.SetActive(true);
        }

        public void Unselect()
        {
            Selected = false;
            selectedFrame.SetActive(false);
        }
    }
}
