/*
 * Plain data record pairing a position with a party view model.
 */
using Otogi.ApiClients;

namespace Otogi
{
    public class OrganizationUPartiesHeaderData
    {
        public int Position { get; set; }
        public UPartyViewModel UParty { get; set; }
    }
}
