/*
 * Confirms saving a twelve-monster preset or loading one into the current party. When saving over
 * a preset that is null or has no members, it skips this window and opens the name dialog
 * directly. Otherwise it shows the preset's monsters in the slot views for their positions and
 * binds the confirm button either to the name dialog or to a load request. The load request
 * replaces the party with the server's response through updateParty and then shows a completion
 * dialog.
 */
using System;
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 十二編成の保存・呼び出しの確認 保存先/呼び出す保存の十二体を見せ、保存は名前を決めてから、呼び出しはそのまま編成に反映する
    /// </summary>
    public class OrganizationTwelveConfirmation : Window
    {
        [SerializeField] private OrganizationTwelvePresetMonsterData[] monsterData;
        [SerializeField] private Button closeButton;
        [SerializeField] private Button resultButton;
        [SerializeField] private Text titleText;
        [SerializeField] private Text cautionText;

        /// <summary>
        /// Set on each ShowConfirmationParty call. The result button runs whichever action the last
        /// call stored.
        /// </summary>
        private Action resultAction;

        private void Awake()
        {
            closeButton.OnClickAsObservableWithEffect().Subscribe(_ => Close()).AddTo(this);
            resultButton.OnClickAsObservableWithEffect().Subscribe(_ => resultAction()).AddTo(this);
        }

        public void ShowConfirmationParty(UPartyCategoryViewModel uParty, UPartyCategoryViewModel presetParty, int position, string partyName,
            bool isSave, Action<UPartyCategoryViewModel> updateParty, Action closeAction, Action<int, string> configRenameAction)
        {
            // Built once so the direct-save path and the confirm-button path open the same name
            // dialog. The chosen name goes to configRenameAction with this position.
            var dialogArg = new OrganizationNameDialog.Arguments("確認", "確定要將編組命名為下述名稱嗎？", partyName, uParty.Id, position,
                OrganizationNameDialog.SaveType.All, name => configRenameAction(position, name));
            if (isSave && (presetParty == null || presetParty.UParties.Count == 0))
            {
                Dialog.Show<OrganizationNameDialog>(dialogArg);
                closeAction();
                return;
            }

            Show();
            titleText.text = partyName;
            cautionText.text = isSave ? "要覆蓋過去的編組保存嗎？" : "要叫出過去的編組保存嗎？";
            // Every slot view is hidden first so monsters from an earlier preset do not stay
            // visible.
            foreach (var monster in monsterData)
            {
                monster.gameObject.SetActive(false);
            }
            // Positions are 1-based: a monster at Position 3 fills monsterData[2]. Positions above
            // the array length are skipped.
            foreach (var item in presetParty.UParties.Where(up => up.Position <= monsterData.Length))
            {
                monsterData[item.Position - 1].ShowMonsterData(item.UMonster);
                monsterData[item.Position - 1].gameObject.SetActive(true);
            }

            resultAction = isSave
                ? (Action)(() =>
                {
                    Close();
                    Dialog.Show<OrganizationNameDialog>(dialogArg);
                    closeAction();
                })
                : () => OtogiApiClientCreator.Instance.GetApiClient<UPartyCategoriesClient>()
                    .PostLoadPartyCategoryPresetAsync(uParty.Id, presetParty.Position)
                    .ToObservable()
                    .ObserveOnMainThread()
                    .Subscribe(response =>
                    {
                        Close();
                        closeAction();
                        updateParty(response.Result);
                        Dialog.Show<OKDialog>(new OKDialog.Arguments("已叫出編組。", null));
                    }).AddTo(this);
        }
    }
}
