/*
 * Runs the spirit organization screen. On start it loads the owned spirits and then the spirit
 * slots, hands the slots to the slot panel, shows the slot view and only then signals that the
 * scene is ready. The slot panel calls back into ShowSpiritList, which fills the list panel from
 * the cached owned-spirit list and switches to list view. ChangeViewType hides the slot panel and
 * the slot header while the list is shown. The cached list is shared state: UpdateSpiritsList
 * replaces it, so the list shows whatever the last completed fetch returned.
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
    /// 精霊の編成画面 属性ごとのスロットを表示し、一覧から精霊を選んでスロットに設定する
    /// </summary>
    public class OrganizationSpiritScene : SceneBase
    {
        [SerializeField] private Button backButton;
        [SerializeField] private OrganizationSpiritsHeader header;
        //! スロットパネルのヘッダー (スロットパネルが同じ名前で指す)
        [SerializeField] private OrganizationUPartiesHeader slotsHeader;
        [SerializeField] private OrganizationSpiritsPanel spiritsPanel;
        //! 精霊一覧の中身 (一覧パネルが同じ名前で指す)
        [SerializeField] private RespondToLayoutElement respond;
        [SerializeField] private OrganizationSpiritsListPanel listPanel;

        /// <summary>
        /// Owned spirits from the last UpdateSpiritsList response. It is empty until the first
        /// fetch completes, so opening the list before then shows nothing.
        /// </summary>
        private List<USpiritViewModel2> uSpirits = new List<USpiritViewModel2>();

        public override async void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // Owned spirits load before the slots so the cache is filled before any slot can open
            // the list. OnNext and OnCompleted run last, after the slot view is set.
            await UpdateSpiritsList();
            var uSpiritSlots = await GlobalDataManager.Instance.UpdateUSpirits();
            await spiritsPanel.SetSpiritsSlot(uSpiritSlots.ToList());
            ChangeViewType(OrganizationSpiritsHeader.ViewType.Slot);
            onSceneInitialized.OnNext(Unit.Default);
            onSceneInitialized.OnCompleted();
        }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            backButton.OnClickAsObservableWithEffect()
                .Subscribe(_ => SceneChanger.Instance.Prev(SceneChanger.Instance.GetHistoryContext(),
                    new FadeTransition(FadeTransition.Control.Auto))).AddTo(this);
        }

        private void OnDestroy()
        {
            // When the scene is destroyed it asks GlobalDataManager.UpdateUSpirits again, keeps
            // only the first value and ignores it.
            GlobalDataManager.Instance.UpdateUSpirits().Take(1).Subscribe(_ => { });
        }

        /// <summary>
        /// 所持している精霊を取り直す
        /// </summary>
        public IObservable<Unit> UpdateSpiritsList()
        {
            // The request runs only when a caller subscribes or awaits. The response replaces
            // uSpirits on the main thread, and only Unit is emitted.
            return OtogiApiClientCreator.Instance.GetApiClient<USpiritsClient>().GetSpiritsListAsync(null, null)
                .ToObservable().ObserveOnMainThread()
                .Select(response =>
                {
                    uSpirits = response.Result;
                    return Unit.Default;
                });
        }

        /// <summary>
        /// スロットに設定する精霊の一覧を開く (equipmentPosition があればスロットの装備枠に付ける精霊)
        /// </summary>
        public void ShowSpiritList(USpiritSlotViewModel uSpiritSlot, int? equipmentPosition)
        {
            listPanel.SetSpiritList(uSpirits, equipmentPosition, uSpiritSlot);
            // With a position, the list equips a spirit into that equipment frame of the slot (the
            // panel buttons pass 0 or 1). Without one, the list changes the slot's own spirit.
            if (equipmentPosition.HasValue)
            {
                listPanel.EquipmentSelectSpiritObservable(equipmentPosition.Value, uSpiritSlot);
            }
            else
            {
                listPanel.ChangeSlotSpiritObservable();
            }
            ChangeViewType(OrganizationSpiritsHeader.ViewType.List);
        }

        public void ChangeViewType(OrganizationSpiritsHeader.ViewType viewType)
        {
            header.SetViewType(viewType);
            // Only Slot view shows the slot panel and its header. List view hides both.
            spiritsPanel.gameObject.SetActive(viewType == OrganizationSpiritsHeader.ViewType.Slot);
            slotsHeader.gameObject.SetActive(viewType == OrganizationSpiritsHeader.ViewType.Slot);
        }
    }
}
