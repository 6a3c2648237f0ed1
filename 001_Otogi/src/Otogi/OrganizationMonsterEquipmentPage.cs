/*
 * Lets the user pick equipment for one slot of a party monster and apply it through the server.
 * ActivatePage fixes the slot and target, then loads the matching list with a leading null entry
 * for removal, and Select records the pick. The apply button asks for confirmation, sends the
 * equip or remove request, refreshes the cached monster and returns to the detail page. Leaving by
 * the back or home button with a pick pending asks first, and the page is left only on
 * MoveOtherPage.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Albevio.ApiClients;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 編成の枠にいるモンスターの装備(サブスキル、武器、飾品)を選んで付け替えるページ
    /// 選んで決定すると確認してから装備する (他のモンスターの装備なら移ってくる)、選んだまま抜けるときも確認する
    /// </summary>
    public class OrganizationMonsterEquipmentPage : OrganizationPageBase
    {
        [SerializeField] private OrganizationDungeonEquipmentListPanel listPanel;
        [SerializeField] private OrganizationDungeonEquipmentStatus organizationEquipmentStatus;
        [SerializeField] private OrganizationDungeonEquipmentCharacters organizationEquipmentCharacters;
        [SerializeField] private RespondToLayoutElement respond;
        [SerializeField] private Button applyButton;
        [SerializeField] private Button backButton;
        [SerializeField] private DungeonConfirmApplyEquipmentWindow confirmApplyWindow;
        [SerializeField] private DungeonConfirmMoveFromEquipmentPageWindow confirmMoveWindow;

        private int uPartyPosition;
        private OrganizationEquipmentTarget target;
        /// <summary>
        /// The picked item; its type follows target (weapon, accessory or skill view model) and is
        /// cast that way in Apply.
        /// </summary>
        private object selected;
        /// <summary>
        /// True when the empty entry was picked to remove equipment; together with selected, it
        /// marks a pending change.
        /// </summary>
        private bool selectedRemove;

        /// <summary>
        /// 装備を変えるモンスター
        /// </summary>
        public UMonsterDetailViewModel TargetUMonster { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            confirmApplyWindow.gameObject.SetActive(false);
            confirmMoveWindow.gameObject.SetActive(false);
            // Clicks are ignored until something is picked, and the remove entry counts as a pick.
            applyButton.OnClickAsObservableWithEffect()
                .Where(_ => selected != null || selectedRemove)
                .Subscribe(_ => confirmApplyWindow.Show(() => Apply(), () => { })).AddTo(this);
            // The subscription is async so the leave confirmation can be awaited before switching
            // to the detail page.
            backButton.OnClickAsObservableWithEffect()
                .Subscribe(async _ =>
                {
                    if (await ConfirmLeave())
                    {
                        OrganizationScene.ChangeMonsterDetailPage(OrganizationScene.CurrentUPartyCategoryId, uPartyPosition);
                    }
                }).AddTo(this);
        }

        //! 一覧とステータスはページと一緒に出し入れする
        private void OnEnable() => SetActiveParts(true);

        private void OnDisable() => SetActiveParts(false);

        private void SetActiveParts(bool active)
        {
            listPanel.gameObject.SetActive(active);
            respond.gameObject.SetActive(active);
            organizationEquipmentStatus.gameObject.SetActive(false);
            organizationEquipmentCharacters.gameObject.SetActive(active);
        }

        /// <summary>
        /// Awaits the leave confirmation before the base home behaviour runs.
        /// </summary>
        public override async void OnHomeButtonClick()
        {
            if (await ConfirmLeave())
            {
                base.OnHomeButtonClick();
            }
        }

        //! 選んだまま抜けるなら確認する
        private async Task<bool> ConfirmLeave()
        {
            // Short-circuits: with no pending pick the window is never shown and the result is
            // true.
            return (selected == null && !selectedRemove)
                || await confirmMoveWindow.ShowAwaitableWindow() == DungeonConfirmMoveFromEquipmentPageWindow.Result.MoveOtherPage;
        }

        public async Task ActivatePage(int uPartyCategoryId, int uPartyPosition, OrganizationEquipmentTarget target)
        {
            this.uPartyPosition = uPartyPosition;
            this.target = target;
            selected = null;
            selectedRemove = false;
            // First needs a party at this position and throws InvalidOperationException when there
            // is none.
            TargetUMonster = OrganizationScene.UserData.UpartyCategories[uPartyCategoryId].UParties
                .First(up => up.Position == uPartyPosition).UMonster;
            listPanel.InitContent();
            switch (target)
            {
                case OrganizationEquipmentTarget.Weapon:
                    var uWeapons = (await OtogiApiClientCreator.Instance.GetApiClient<UWeaponsClient>().GetUWeaponsAndEquippedMonstersAsync()).Result;
                    // The null entry at the head is the remove choice; picking it calls
                    // Select(null), which sets selectedRemove.
                    listPanel.SetContent(new List<UWeaponViewModel> { null }.Concat(uWeapons).ToList(), ItemType.Weapon, TargetUMonster);
                    break;
                case OrganizationEquipmentTarget.Accessory:
                    var uAccessories = (await OtogiApiClientCreator.Instance.GetApiClient<UAccessoriesClient>().GetUAccessoriesAndEquippedMonstersAsync()).Result;
                    listPanel.SetContent(new List<UAccessoryViewModel> { null }.Concat(uAccessories).ToList(), ItemType.Accessory, TargetUMonster);
                    break;
                default:
                    var uSkills = (await OtogiApiClientCreator.Instance.GetApiClient<USkillsClient>().GetAllUSkillsAsync()).Result;
                    // Skills flagged Native are left out of the choices.
                    listPanel.SetContent(new List<USkillViewModel> { null }.Concat(uSkills.Where(us => !us.Native)).ToList(), ItemType.Skill, TargetUMonster);
                    break;
            }
        }

        /// <summary>
        /// 一覧で選ばれた装備 (null で外す)
        /// </summary>
        public void Select(object data)
        {
            selected = data;
            selectedRemove = data == null;
        }

        private void Apply()
        {
            var uMonsterId = TargetUMonster.Id;
            // Slot number for sub-skills: SubSkill1 gives 1 and SubSkill3 gives 3; the value is
            // passed on only in the default branch.
            var slotNo = target - OrganizationEquipmentTarget.SubSkill1 + 1;
            var monsters = OtogiApiClientCreator.Instance.GetApiClient<UMonstersClient>();
            var skills = OtogiApiClientCreator.Instance.GetApiClient<USkillsClient>();
            Task<SwaggerResponse<UMonsterDetailViewModel>> request;
            switch (target)
            {
                case OrganizationEquipmentTarget.Weapon:
                    // Removal calls the cast-off endpoint; otherwise selected must be a
                    // UWeaponViewModel, or the cast throws.
                    request = selectedRemove
                        ? monsters.PostCastoffEquipmentWeaponAsync(uMonsterId)
                        : monsters.PostEquipmentWeaponAsync(uMonsterId, ((UWeaponViewModel)selected).Id);
                    break;
                case OrganizationEquipmentTarget.Accessory:
                    request = selectedRemove
                        ? monsters.PostCastoffEquipmentAccessoryAsync(uMonsterId)
                        : monsters.PostEquipmentAccessoryAsync(uMonsterId, ((UAccessoryViewModel)selected).Id);
                    break;
                default:
                    request = selectedRemove
                        ? skills.PostBindCastOffAsync(uMonsterId, slotNo)
                        : skills.PostEquipmentAsync(uMonsterId, ((USkillViewModel)selected).Id, slotNo);
                    break;
            }
            // Every branch returns the updated monster detail, so one handler serves all of them.
            request.ToObservable().ObserveOnMainThread().Subscribe(response =>
            {
                // The pick is cleared first, so ConfirmLeave will not prompt for a change that is
                // already applied.
                selected = null;
                selectedRemove = false;
                // Updates the party and monster caches so the detail page shows the new equipment.
                OrganizationScene.UserData.ReplaceUMonster(response.Result);
                OrganizationScene.ChangeMonsterDetailPage(OrganizationScene.CurrentUPartyCategoryId, uPartyPosition);
            }).AddTo(this);
        }
    }
}
