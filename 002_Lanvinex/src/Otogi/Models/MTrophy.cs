/*
 * A trophy's master data: a localized name and description plus an icon label.
 */
using Newtonsoft.Json;

namespace Otogi.Models
{
    public class MTrophy : NamedMasterModel
    {
        [JsonProperty(PropertyName = "il")]
        public string IconLabel { get; set; }
    }
}
