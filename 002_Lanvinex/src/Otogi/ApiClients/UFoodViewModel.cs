using Newtonsoft.Json;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UFoodViewModel
    {
        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("UUserId", Required = Required.Always)]
        public int UUserId { get; set; }

        [JsonProperty("MFoodId", Required = Required.Always)]
        public int MFoodId { get; set; }

        [JsonProperty("Stock", Required = Required.Always)]
        public int Stock { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UFoodViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UFoodViewModel>(data);
        }
    }
}
