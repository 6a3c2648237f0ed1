/*
 * Detail page for the monster in one party slot. ActivatePage records the slot position and its
 * party entry. The back and change buttons use that record to open the top page or the monster
 * list for the same slot.
 */
using System.Linq;
using Otogi.Organization;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 編成の枠にいるモンスターの詳細ページ ステータス、スキルと装備 (ダンジョン編成ではプロフィールも) を表示する
    /// </summary>
    public class OrganizationMonsterDetailPage : OrganizationPageBase
    {
        [SerializeField] private Button backButton;
        [SerializeField] private Button changeButton;
        [SerializeField] private MonsterDetailPageStatus status;
        [SerializeField] private MonsterDetailPageSkillEquipment skillEquipment;
        [SerializeField] private DungeonMonsterDetailPageProfile dungeonProfile;
        [SerializeField] private DungeonMonsterDetailPageSkillEquipment dungeonSkillEquipment;

        private readonly ReactiveProperty<OrganizationUPartiesHeaderData> selectedUParty = new ReactiveProperty<OrganizationUPartiesHeaderData>();

        public IReadOnlyReactiveProperty<OrganizationUPartiesHeaderData> SelectedUParty => selectedUParty;

        protected override void Awake()
        {
            base.Awake();
            // Decided once in Awake from the type of the owning scene, so dungeon organization
            // shows the profile and dungeon skill panels instead of the normal one.
            var dungeon = OrganizationScene is OrganizationDungeonScene;
            skillEquipment.gameObject.SetActive(!dungeon);
            dungeonProfile.gameObject.SetActive(dungeon);
            dungeonSkillEquipment.gameObject.SetActive(dungeon);

            backButton.OnClickAsObservableWithEffect()
                .Subscribe(_ => OrganizationScene.ChangeTopPage(OrganizationScene.CurrentUPartyCategoryId)).AddTo(this);
            // Reads the slot position at click time, so ActivatePage must have run before this
            // button is pressed.
            changeButton.OnClickAsObservableWithEffect()
                .Subscribe(_ => OrganizationScene.ChangeMonsterListPage(OrganizationScene.CurrentUPartyCategoryId, selectedUParty.Value.Position)).AddTo(this);
        }

        public void ActivatePage(int uPartyCategoryId, int uPartyPosition)
        {
            // FirstOrDefault leaves UParty null for an empty slot, while Position is still set so
            // that slot can be filled.
            selectedUParty.Value = new OrganizationUPartiesHeaderData
            {
                Position = uPartyPosition,
                UParty = OrganizationScene.UserData.UpartyCategories[uPartyCategoryId].UParties.FirstOrDefault(up => up.Position == uPartyPosition),
            };
        }
    }
}
