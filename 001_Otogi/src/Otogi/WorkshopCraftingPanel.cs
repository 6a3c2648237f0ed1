/*
 * Shows the workshop's crafting slots for the selected footer tab. The tab maps to a slot type,
 * and the slots of that type are fetched. Each row shows the item name and end time while
 * crafting, or an empty marker otherwise. After a finish-all, the user data is refreshed, the
 * results appear in a dialog, and the same tab's slots are fetched again.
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
    /// 工坊の製作欄 選んでいるタブの種類の製作欄と、製作中の品・終わる時刻を出す
    /// </summary>
    public class WorkshopCraftingPanel : MonoBehaviour
    {
        public class CraftData
        {
            public SlotInfoViewModel Slot;
            //! 使える製作欄
            public bool CanCraft;
            public bool IsCrafting;
        }

        [SerializeField] private WorkshopScene workshopScene;
        [SerializeField] private RespondToLayoutElement slotList;

        public List<CraftData> CraftsData { get; private set; } = new List<CraftData>();

        public CraftingSlotTypes SelectCraftingSlotType { get; private set; } = CraftingSlotTypes.WeaponAndAccessory;

        //! タブの製作欄を読み直して出す
        public void SettingCraftingData(WorkshopSceneFooter.SelectType selectType, bool reload = false)
        {
            // Item and Food map to their own slot types. Every other tab, including Equipment,
            // maps to WeaponAndAccessory.
            SelectCraftingSlotType = selectType == WorkshopSceneFooter.SelectType.Item ? CraftingSlotTypes.Item
                : selectType == WorkshopSceneFooter.SelectType.Food ? CraftingSlotTypes.Food : CraftingSlotTypes.WeaponAndAccessory;
            var slotType = SelectCraftingSlotType;
            workshopScene.Client.GetCraftingSlotsListAsync(new[] { slotType }).ToObservable().ObserveOnMainThread().Subscribe(response =>
            {
                // A reply for a tab that is no longer selected is dropped, so quick tab switches
                // cannot fill the list with the wrong slots.
                if (slotType != SelectCraftingSlotType) return;
                // Every fetched slot is marked usable. IsCrafting mirrors the server's
                // IsBeingUsed.
                CraftsData = response.Result.Select(s => new CraftData { Slot = s, CanCraft = true, IsCrafting = s.IsBeingUsed }).ToList();
                slotList.Setting(CraftsData.ToArray(), (data, obj) => obj.GetComponentInChildren<Text>().text = data.IsCrafting
                    ? $"{MasterDataManager.Instance.GetItemName(data.Slot.ItemType, data.Slot.ItemId)} {data.Slot.CraftEndAt:HH:mm}"
                    : "空");
            }).AddTo(this);
        }

        //! 全部の製作を(お金を払って)終えた結果 できたものを知らせて製作欄を読み直す
        public void UpdateCraftingData(CraftingResultViewModel[] results)
        {
            GlobalDataManager.Instance.UpdateAtom();
            // An empty result array shows the nothing-crafting message. Items sent to the gift box
            // are tagged after their name.
            Dialog.ShowOk(results.Any()
                ? "已完成。\n" + string.Join("\n", results.Select(r => MasterDataManager.Instance.GetItemName(r.ItemType, r.ItemId) + (r.IsPresent ? " (禮物箱)" : string.Empty)))
                : "沒有製作中的道具。");
            // Converts the slot type back to its tab, so the same list is fetched again.
            SettingCraftingData(SelectCraftingSlotType == CraftingSlotTypes.Item ? WorkshopSceneFooter.SelectType.Item
                : SelectCraftingSlotType == CraftingSlotTypes.Food ? WorkshopSceneFooter.SelectType.Food : WorkshopSceneFooter.SelectType.Equipment, true);
        }
    }
}
