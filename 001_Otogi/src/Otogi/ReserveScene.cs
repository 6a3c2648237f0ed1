/*
 * Scene for reserving owned characters for sale. It loads the player's characters and lists only
 * those that are neither in a party nor favourited. Each list cell toggles its character on the
 * shared ReserveSelectedPanel. The reserve button confirms the selection in a window. On OK it
 * posts the chosen ids, reloads the list and then updates global data. Initialisation is reported
 * only after the first load finishes.
 */
using System.Linq;
using Albevio.ApiClients;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 売却予約 所持している角色から選び、確認ウィンドウでOKすると売却予約へ送る
    /// </summary>
    public class ReserveScene : SceneBase
    {
        [SerializeField] private ReserveSelectedPanel selectedPanel;
        [SerializeField] private RespondToLayoutElement list;
        [SerializeField] private ReserveConfirmWindow confirmWindow;
        [SerializeField] private Button reserveButton;
        [SerializeField] private Button backButton;

        public UMonsterDetailViewModel[] Monsters { get; private set; } = new UMonsterDetailViewModel[0];

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            reserveButton.OnClickAsObservableWithEffect().Subscribe(_ => Confirm()).AddTo(this);
            backButton.OnClickAsObservableWithEffect()
                .Subscribe(_ => SceneChanger.Instance.Prev(SceneChanger.Instance.GetHistoryContext(), new FadeTransition(FadeTransition.Control.Auto))).AddTo(this);
            Load().Subscribe(_ => base.SceneStart(onSceneInitialized)).AddTo(this);
        }

        //! 予約できる角色 (編成中・お気に入りでないもの) を読み直して並べる
        private System.IObservable<Unit> Load()
        {
            return OtogiApiClientCreator.Instance.GetApiClient<UMonstersClient>().GetUMonstersAsync().ToObservable().ObserveOnMainThread().Select(response =>
            {
                // The selection is cleared on every load, so ids of characters just reserved, or
                // no longer listed, do not linger.
                selectedPanel.Clear();
                Monsters = response.Result.Where(m => !m.InsideParty && !m.Fav).ToArray();
                list.Setting(Monsters, (monster, obj) => obj.GetComponent<ReserveSelectPrefabData>()
                    .SetUp(monster.MMonsterId, monster.Id, ItemType.Monster, monster.Level, _ => selectedPanel.Toggle(monster.Id, monster.MMonsterId, monster.Level)));
                return Unit.Default;
            });
        }

        private void Confirm()
        {
            // An empty selection shows a notice and sends nothing.
            if (!selectedPanel.SellItemDataList.Any())
            {
                Dialog.ShowOk("選擇預約賣出的角色。");
                return;
            }
            // The ids are copied before the window opens, and the request posts exactly this copy.
            var ids = selectedPanel.SellItemDataList.Select(d => d.Id).ToArray();
            confirmWindow.Show(new ReserveConfirmWindow.Arguments(selectedPanel.SellItemDataList.ToList(), "要預約賣出以下的角色嗎？", ok =>
            {
                if (!ok) return;
                OtogiApiClientCreator.Instance.GetApiClient<ReserveClient>().PostSendToReserveAsync(new SendToReserveModel { UMonsterIds = ids })
                    .ToObservable().ObserveOnMainThread()
                    .SelectMany(_ => Load())
                    .Subscribe(_ => GlobalDataManager.Instance.UpdateAtom()).AddTo(this);
            }));
        }
    }
}
