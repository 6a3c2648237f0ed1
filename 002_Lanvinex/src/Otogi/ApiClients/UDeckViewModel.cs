using Newtonsoft.Json;
using System.Collections.Generic;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UDeckViewModel
    {
        [JsonProperty("UParty", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UPartyCategoryViewModel UParty { get; set; }

        [JsonProperty("USpiritSlots", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<USpiritSlotViewModel> USpiritSlots { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UDeckViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UDeckViewModel>(data);
        }
    }
}
