/*
 * One row of the monster list. A row whose monster has Id 0 is the remove entry. Clicking a row
 * asks the enclosing list page to put that monster in the slot, or to clear the slot.
 */
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// モンスター一覧の一行 押すと選んだ枠にそのモンスターを入れる (Idが0の行は枠から外す)
    /// </summary>
    public class OrganizationMonsterListElement : MonoBehaviour
    {
        [SerializeField] private Button button;
        [SerializeField] private ItemIcon icon;
        [SerializeField] private Text nameText;
        [SerializeField] private Text levelText;
        [SerializeField] private GameObject insidePartyMark;

        private UMonsterDetailViewModel uMonster;

        private void Awake()
        {
            // Looked up once in Awake from the parent hierarchy, so the row must sit under an
            // OrganizationMonsterListPage.
            var page = gameObject.FindObjectOfTypeFromAncestors<OrganizationMonsterListPage>();
            button.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                if (uMonster.Id == 0)
                {
                    page.RemoveUParty();
                }
                else
                {
                    page.UpdateUParty(uMonster.Id);
                }
            }).AddTo(this);
        }

        public void Setup(UPartyCategoryViewModel uPartyCategory, UMonsterDetailViewModel uMonster)
        {
            this.uMonster = uMonster;
            // Names the GameObject after the monster Id, with a fixed name for the remove row.
            name = uMonster.Id == 0 ? "Remove" : $"Monster{uMonster.Id}";
            if (uMonster.Id == 0)
            {
                icon.SetNoneSprite(ItemType.Monster, iconText: "移除");
                nameText.text = "移除";
                levelText.text = string.Empty;
                insidePartyMark.SetActive(false);
                return;
            }
            icon.SetItem(ItemType.Monster, uMonster.MMonsterId);
            nameText.text = uMonster.MMonster.Name;
            levelText.text = $"Lv.{uMonster.Level}";
            // Marked when any party in this category already holds a monster with the same Id.
            insidePartyMark.SetActive(uPartyCategory.UParties.Any(up => up.UMonster?.Id == uMonster.Id));
        }
    }
}
