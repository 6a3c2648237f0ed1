/*
 * Shows the per-attribute spirit slots in a header, together with the two equipment frames of the
 * selected slot, and forwards taps to the scene's spirit list. Clicking a slot element selects
 * that slot and opens the list to change its spirit. The two equipment buttons open the list for
 * frame 0 or frame 1 and do nothing until a slot has been selected. SetSpiritsSlot refreshes the
 * header and, when a slot was selected, shows that slot's equipment again from the new data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 属性ごとの精霊スロットと、選んだスロットの装備枠二つ スロットや装備枠を押すと精霊の一覧を開く
    /// </summary>
    public class OrganizationSpiritsPanel : MonoBehaviour
    {
        [SerializeField] private OrganizationUPartiesHeader slotsHeader;
        [SerializeField] private ItemIcon equipment1Icon;
        [SerializeField] private ItemIcon equipment2Icon;
        [SerializeField] private Button equipment1Button;
        [SerializeField] private Button equipment2Button;

        private OrganizationSpiritScene scene;
        /// <summary>
        /// Slot whose equipment frames are shown. It stays null until a slot element is clicked or
        /// ShowEquipmentUSpiritList is called.
        /// </summary>
        private USpiritSlotViewModel selectedSlot;

        private void Awake()
        {
            // The scene is found by a search, so an OrganizationSpiritScene must already be loaded
            // when Awake runs.
            scene = FindObjectOfType<OrganizationSpiritScene>();
            slotsHeader.OnClickSpiritElement.Subscribe(data =>
            {
                ShowEquipmentUSpiritList(0, data.Slots, false);
                scene.ShowSpiritList(data.Slots, null);
            }).AddTo(this);
            equipment1Button.OnClickAsObservableWithEffect().Where(_ => selectedSlot != null)
                .Subscribe(_ => scene.ShowSpiritList(selectedSlot, 0)).AddTo(this);
            equipment2Button.OnClickAsObservableWithEffect().Where(_ => selectedSlot != null)
                .Subscribe(_ => scene.ShowSpiritList(selectedSlot, 1)).AddTo(this);
        }

        public IObservable<Unit> SetSpiritsSlot(List<USpiritSlotViewModel> uSpiritSlots)
        {
            slotsHeader.SetupSpirit(uSpiritSlots);
            if (selectedSlot != null)
            {
                // Looks up the selected slot again by attribute so the icons come from the fresh
                // data. First throws if no new slot has that attribute.
                ShowEquipmentUSpiritList(0, uSpiritSlots.First(us => us.Attribute == selectedSlot.Attribute), false);
            }
            return Observable.ReturnUnit();
        }

        /// <summary>
        /// スロットを選び、その装備枠の精霊を表示する (refresh なら所持精霊も取り直す)
        /// </summary>
        public void ShowEquipmentUSpiritList(int selectPosition, USpiritSlotViewModel uSpiritSlot, bool refresh)
        {
            selectedSlot = uSpiritSlot;
            // The attribute's enum value is used as the header index.
            slotsHeader.Select((int)uSpiritSlot.Attribute);
            SetEquipmentIcon(equipment1Icon, uSpiritSlot.EquippedMSpiritId1);
            SetEquipmentIcon(equipment2Icon, uSpiritSlot.EquippedMSpiritId2);
            if (refresh)
            {
                scene.UpdateSpiritsList().Subscribe().AddTo(this);
            }
        }

        private static void SetEquipmentIcon(ItemIcon icon, int? mSpiritId)
        {
            if (mSpiritId.HasValue)
            {
                icon.SetItem(ItemType.Spirit, mSpiritId.Value);
            }
            else
            {
                icon.SetNoneSprite(ItemType.Spirit);
            }
        }
    }
}
