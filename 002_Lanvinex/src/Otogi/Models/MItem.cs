/*
 * An item's master data read from short JSON keys, with its name and description localized by the
 * base class. Two flags say whether it shows in the item list and whether it is visible.
 */
using Newtonsoft.Json;

namespace Otogi.Models
{
    public class MItem : NamedMasterModel
    {
        [JsonProperty(PropertyName = "ild")]
        public bool ItemListDisplay { get; set; }

        /// <summary>
        /// Three separate limits; a missing key leaves each at 0.
        /// </summary>
        [JsonProperty(PropertyName = "mc")]
        public int MaxCarry { get; set; }

        [JsonProperty(PropertyName = "ms")]
        public int MaxStock { get; set; }

        [JsonProperty(PropertyName = "mos")]
        public int MaxOverallStock { get; set; }

        [JsonProperty(PropertyName = "r")]
        public Rarity Rarity { get; set; }

        [JsonProperty(PropertyName = "msid")]
        public int MSkillId { get; set; }

        [JsonProperty(PropertyName = "sp")]
        public int SellPrice { get; set; }

        [JsonProperty(PropertyName = "v")]
        public bool Visible { get; set; }
    }
}
