using Otogi.Models;
using Otogi.ApiClients;
using Newtonsoft.Json;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UAccessoryViewModel
    {
        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("Equipped", Required = Required.Always)]
        public bool Equipped { get; set; }

        [JsonProperty("EquippedPreset", Required = Required.Always)]
        public bool EquippedPreset { get; set; }

        [JsonProperty("Fav", Required = Required.Always)]
        public bool Fav { get; set; }

        [JsonProperty("MMonsterId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MMonsterId { get; set; }

        [JsonProperty("MAccessoryId", Required = Required.Always)]
        public int MAccessoryId { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UAccessoryViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UAccessoryViewModel>(data);
        }

        public Otogi.Models.MAccessory MAccessory
        {
            get
            {
                return MasterDataManager.Instance.MAccessories[this.MAccessoryId];
            }
        }
    }
}
