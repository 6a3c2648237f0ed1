/*
 * A food's master data read from short JSON keys. msid names its skill, and the base class
 * localizes its name and description.
 */
using Newtonsoft.Json;

namespace Otogi.Models
{
    public class MFood : NamedMasterModel
    {
        [JsonProperty(PropertyName = "msid")]
        public int MSkillId { get; set; }

        [JsonProperty(PropertyName = "r")]
        public Rarity Rarity { get; set; }

        [JsonProperty(PropertyName = "sp")]
        public int SellPrice { get; set; }
    }
}
