/*
 * Present box scene that shows either the unreceived gifts or the receive history in one list,
 * with a label for the empty case. SceneStart creates the client and zeroes the data, so the
 * footer starts with every count at 0, and then requests the unreceived gifts. SettingGiftData
 * reloads the gifts and the per-type counts. The footer reads these through the public fields to
 * enable its buttons. SettingGiftHistoryData reuses the same list for the history.
 */
using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// プレゼントボックス 受け取っていない贈り物(種類ごとの数)と受取履歴を並べる 受け取りはフッター、切り替えはヘッダーが行う
    /// </summary>
    public class PresentScene : SceneBase
    {
        [SerializeField] private PresentSceneHeader header;
        [SerializeField] private PresentSceneFooter footer;
        [SerializeField] private RespondToLayoutElement list;
        [SerializeField] private Text emptyLabel;

        //! 受取種類ごとの未受取数
        public Dictionary<GiftBoxReceiveType, int> receiveTypeQuantity = new Dictionary<GiftBoxReceiveType, int>();
        //! 未受取の贈り物
        public List<UGiftBoxItemViewModel> giftBoxData = new List<UGiftBoxItemViewModel>();

        private UGiftBoxesClient client;

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            client = OtogiApiClientCreator.Instance.GetApiClient<UGiftBoxesClient>();
            // Zeroing first gives every receive type a key, so the footer's first
            // SettingEnableButtons sees counts of 0 before the server answers.
            ResetGiftData();
            header.SetupHeaderButton();
            footer.SetupFooterButton();
            footer.SettingEnableButtons();
            SettingGiftData();
            base.SceneStart(onSceneInitialized);
        }

        public void ResetGiftData()
        {
            giftBoxData = new List<UGiftBoxItemViewModel>();
            // Every enum value gets 0, so later lookups by type find a key even when the server
            // leaves a type out.
            foreach (GiftBoxReceiveType type in System.Enum.GetValues(typeof(GiftBoxReceiveType)))
            {
                receiveTypeQuantity[type] = 0;
            }
        }

        //! 未受取の贈り物を読み直して並べ、フッターのボタンを数に合わせる
        public void SettingGiftData()
        {
            client.GetUGiftBoxesNotRecievedAllAsync().ToObservable().ObserveOnMainThread().Subscribe(response =>
            {
                ResetGiftData();
                // If the server sends a null item list or count map, the empty values from the
                // reset just before are kept.
                giftBoxData = response.Result.Items ?? giftBoxData;
                foreach (var pair in response.Result.ReceiveTypeQuantity ?? new Dictionary<GiftBoxReceiveType, int>())
                {
                    receiveTypeQuantity[pair.Key] = pair.Value;
                }
                Show(giftBoxData, "沒有禮物。");
                footer.SettingEnableButtons();
            }).AddTo(this);
        }

        public void SettingGiftHistoryData()
        {
            client.GetUGiftBoxesRecievedAllAsync().ToObservable().ObserveOnMainThread()
                .Subscribe(response => Show(response.Result, "沒有領取記錄。")).AddTo(this);
        }

        private void Show(List<UGiftBoxItemViewModel> items, string emptyText)
        {
            // The empty text is cleared whenever there is at least one item.
            emptyLabel.text = items.Any() ? string.Empty : emptyText;
            list.Setting(items.ToArray(), (item, obj) => obj.GetComponent<PresentListCell>().SetUp(item));
        }
    }
}
