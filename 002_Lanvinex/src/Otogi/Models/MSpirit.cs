/*
 * A spirit's master data read from short JSON keys: type, flags, evolution, level stats, a passive
 * skill and up to three other skills. Each skill is given by a nullable skill id.
 */
using Newtonsoft.Json;

namespace Otogi.Models
{
    public class MSpirit : NamedMasterModel
    {
        [JsonProperty(PropertyName = "t")]
        public SpiritTypes Type { get; set; }

        [JsonProperty(PropertyName = "ce")]
        public int CurrentEvolution { get; set; }

        [JsonProperty(PropertyName = "me")]
        public int MaxEvolution { get; set; }

        [JsonProperty(PropertyName = "a")]
        public Attribute Attribute { get; set; }

        [JsonProperty(PropertyName = "r")]
        public Rarity Rarity { get; set; }

        [JsonProperty(PropertyName = "sp")]
        public int SellPrice { get; set; }

        [JsonProperty(PropertyName = "rmsid")]
        public int RootMSpiritId { get; set; }

        /// <summary>
        /// Read as the SpiritFlags type, so its number maps to that enum's members.
        /// </summary>
        [JsonProperty(PropertyName = "f")]
        public SpiritFlags Flags { get; set; }

        [JsonProperty(PropertyName = "ml")]
        public int MaxLevel { get; set; }

        [JsonProperty(PropertyName = "ls")]
        public LevelStatus LevelStatus { get; set; }

        /// <summary>
        /// Nullable, so a missing or null key means no skill in that place, unlike the int fields,
        /// which fall back to 0.
        /// </summary>
        [JsonProperty(PropertyName = "mpsid")]
        public int? MPassiveSkillId { get; set; }

        [JsonProperty(PropertyName = "msid1")]
        public int? MSkillId1 { get; set; }

        [JsonProperty(PropertyName = "msid2")]
        public int? MSkillId2 { get; set; }

        [JsonProperty(PropertyName = "msid3")]
        public int? MSkillId3 { get; set; }
    }
}
