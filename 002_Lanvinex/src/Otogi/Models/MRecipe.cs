/*
 * A recipe's master data read from short JSON keys. The four output ids are nullable, so a missing
 * or null key leaves that id null rather than 0.
 */
using Newtonsoft.Json;

namespace Otogi.Models
{
    public class MRecipe : MasterModelBase
    {
        [JsonProperty(PropertyName = "miid")]
        public int? MItemId { get; set; }

        [JsonProperty(PropertyName = "mfid")]
        public int? MFoodId { get; set; }

        [JsonProperty(PropertyName = "maid")]
        public int? MAccessoryId { get; set; }

        [JsonProperty(PropertyName = "mwid")]
        public int? MWeaponId { get; set; }

        /// <summary>
        /// In seconds; for example, 600 for ten minutes.
        /// </summary>
        [JsonProperty(PropertyName = "ct")]
        public int CraftTimeInSeconds { get; set; }

        [JsonProperty(PropertyName = "rc")]
        public RecipeCategories RecipeCategory { get; set; }

        [JsonProperty(PropertyName = "bm")]
        public int BribeMoney { get; set; }
    }
}
