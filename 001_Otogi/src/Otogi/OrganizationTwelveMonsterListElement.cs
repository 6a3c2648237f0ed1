/*
 * List row for choosing a monster for a twelve-party slot; an entry with Id 0 acts as the remove
 * row. Setup stores the monster, names the object and fills the icon, the name and the in-party
 * mark. The click handler is wired once in Awake, reads the stored monster and asks the ancestor
 * list page to either clear the slot or set it.
 */
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 十二編成のモンスター一覧の一行 押すと選んだ枠にそのモンスターを入れる (Idが0の行は枠から外す)
    /// </summary>
    public class OrganizationTwelveMonsterListElement : MonoBehaviour
    {
        [SerializeField] private Button button;
        [SerializeField] private ItemIcon icon;
        [SerializeField] private Text nameText;
        [SerializeField] private GameObject insidePartyMark;

        private UMonsterDetailViewModel uMonster;

        private void Awake()
        {
            // The page is found among the row's ancestors, so the row must be instantiated under
            // an OrganizationTwelveMonsterListPage.
            var page = gameObject.FindObjectOfTypeFromAncestors<OrganizationTwelveMonsterListPage>();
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
            name = uMonster.Id == 0 ? "Remove" : $"Monster{uMonster.Id}";
            if (uMonster.Id == 0)
            {
                icon.SetNoneSprite(ItemType.Monster, iconText: "移除");
                nameText.text = "移除";
                insidePartyMark.SetActive(false);
                return;
            }
            icon.SetItem(ItemType.Monster, uMonster.MMonsterId);
            nameText.text = uMonster.MMonster?.Name ?? string.Empty;
            // The mark shows when any party member's monster has the same Id as this row.
            insidePartyMark.SetActive(uPartyCategory.UParties.Any(up => up.UMonster?.Id == uMonster.Id));
        }
    }
}
