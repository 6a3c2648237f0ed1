/*
 * Plain data record grouping a position, an attribute and a slot view model.
 */
using Otogi.ApiClients;

namespace Otogi
{
    public class OrganizationUSlotsHeaderData
    {
        public int Position { get; set; }
        public global::Constant.Attribute Attribute { get; set; }
        public USpiritSlotViewModel Slots { get; set; }
    }
}
