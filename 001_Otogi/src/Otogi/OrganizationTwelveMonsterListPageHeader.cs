/*
 * Keeps a party header strip and the monster list page in step. Clicking a header element selects
 * that position on the page, and each later selection on the page highlights the matching header
 * element. Awake looks for the page among the ancestors, so the header sits under it in the
 * hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UnityEngine;
using UniRx;

namespace Otogi
{
    [RequireComponent(typeof(OrganizationUPartiesHeader))]
    public class OrganizationTwelveMonsterListPageHeader : MonoBehaviour
    {
        private OrganizationTwelveMonsterListPage organizationTwelveMonsterListPage;

        private OrganizationUPartiesHeader organizationTwelveUPartiesHeader;

        private void Awake()
        {
            organizationTwelveUPartiesHeader = GetComponent<OrganizationUPartiesHeader>();
            organizationTwelveMonsterListPage = gameObject.FindObjectOfTypeFromAncestors<OrganizationTwelveMonsterListPage>();

            organizationTwelveUPartiesHeader.OnClickElement.Subscribe(x =>
            {
                organizationTwelveMonsterListPage.SelectUParty(x.Position);
            });
        }

        public void Setup(List<UPartyViewModel> uParties)
        {
            organizationTwelveUPartiesHeader.Setup(uParties);

            // Null selections are skipped; the subscription is disposed with this object, and each
            // Setup call adds one more.
            organizationTwelveMonsterListPage.SelectedUParty
                .Where(up => up != null)
                .Subscribe(up => organizationTwelveUPartiesHeader.Select(up.Position))
                .AddTo(this);
        }
    }
}
