using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 装備一覧の一つ 押すとその装備のステータスを出して選ぶ (装備中のスキルは選べない)
    /// </summary>
    public class OrganizationDungeonEquipmentCellData : MonoBehaviour
    {
        [SerializeField] private Button button;
        [SerializeField] private Image selectImage;
        [SerializeField] private Text skillLevelText;
        [SerializeField] private GameObject equippedMark;

        public OrganizationDungeonEquipmentStatus OrganizationEquipmentStatus { get; set; }
        public OrganizationDungeonEquipmentCharacters OrganizationEquipmentCharacters { get; set; }

        public void ChangeActiveSelectImage(bool active)
        {
            selectImage.gameObject.SetActive(active);
        }

        public void SetSkillLevel(int? level)
        {
            skillLevelText.text = level.HasValue ? $"Lv.{level}" : string.Empty;
        }

        public void SetCellAction(object data, ItemType type, bool equipped, bool isRemove = false)
        {
            name = isRemove ? "Remove" : $"{type}{IdOf(data)}";
            equippedMark.SetActive(equipped);
            button.onClick.RemoveAllListeners();
            button.OnClickAsObservableWithEffect().Where(_ => !equipped).Subscribe(_ =>
            {
                var page = FindObjectOfType<OrganizationMonsterEquipmentPage>();
                if (isRemove)
                {
                    OrganizationEquipmentStatus.SelectUId = null;
                    OrganizationEquipmentStatus.gameObject.SetActive(false);
                }
                else
                {
                    OrganizationEquipmentStatus.SetStatus(type, data);
                }
                OrganizationEquipmentCharacters.Show(isRemove ? null : EquippedMMonsterId(data), page.TargetUMonster);
                FindObjectOfType<OrganizationDungeonEquipmentListPanel>().RefreshContent();
                ChangeActiveSelectImage(true);
                page.Select(isRemove ? null : data);
            }).AddTo(this);
        }

        private static int? IdOf(object data) =>
            (data as UWeaponViewModel)?.Id ?? (data as UAccessoryViewModel)?.Id ?? (data as USkillViewModel)?.Id;

        //! いま装備しているモンスター
        private static int? EquippedMMonsterId(object data) =>
            (data as UWeaponViewModel)?.UMonster?.MMonsterId ?? (data as UAccessoryViewModel)?.MMonsterId ?? (data as USkillViewModel)?.MMonsterId;
    }
}
