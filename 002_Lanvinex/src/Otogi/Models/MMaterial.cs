/*
 * A material's master data read from short JSON keys. Its category comes as a plain int, beside
 * its rarity, stock limits and sell price.
 */
using Newtonsoft.Json;

namespace Otogi.Models
{
    public class MMaterial : NamedMasterModel
    {
        [JsonProperty(PropertyName = "mc")]
        public int MaterialCategory { get; set; }

        [JsonProperty(PropertyName = "ms")]
        public int MaxStock { get; set; }

        [JsonProperty(PropertyName = "mos")]
        public int MaxOverallStock { get; set; }

        [JsonProperty(PropertyName = "r")]
        public Rarity Rarity { get; set; }

        [JsonProperty(PropertyName = "sp")]
        public int SellPrice { get; set; }
    }
}
