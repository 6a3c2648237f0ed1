/*
 * Added at runtime to the header instance that the monster list page creates. It passes header
 * clicks to the page's SelectUParty and moves the header highlight whenever the page's selected
 * slot changes. Awake resolves both components and must run before Setup. ActivatePage adds this
 * component to an active object, which calls Awake during AddComponent, before it calls Setup.
 */
namespace Otogi
{
    using System.Collections.Generic;
    using UniRx;
    using UnityEngine;

    /// <summary>
    /// モンスターリストページヘッダー
    /// </summary>
    [RequireComponent(typeof(OrganizationUPartiesHeader))]
    public class OrganizationMonsterListPageHeader : MonoBehaviour
    {
        /// <summary>
        /// モンスターヘッダーページ
        /// </summary>
        private OrganizationMonsterListPage organizationMonsterListPage;

        /// <summary>
        /// ヘッダー
        /// </summary>
        private OrganizationUPartiesHeader organizationUPartiesHeader;

        private void Awake()
        {
            this.organizationUPartiesHeader = this.GetComponent<OrganizationUPartiesHeader>();
            // Works only while the header sits under the page in the hierarchy, as it does when
            // the page instantiates it under its own transform.
            this.organizationMonsterListPage = this.gameObject.FindObjectOfTypeFromAncestors<OrganizationMonsterListPage>();
            this.organizationUPartiesHeader.OnClickElement.Subscribe(x =>
            {
                this.organizationMonsterListPage.SelectUParty(x.Position);
            });
        }

        public void Setup(List<Otogi.ApiClients.UPartyViewModel> uParties)
        {
            this.organizationUPartiesHeader.Setup(uParties);
            // Null values are filtered out so that the highlight only follows an actual selection.
            this.organizationMonsterListPage.SelectedUParty.Where(up => up != null).Subscribe(up =>
            {
                this.organizationUPartiesHeader.Select(up.Position);
            }).AddTo(this);
        }
    }
}
