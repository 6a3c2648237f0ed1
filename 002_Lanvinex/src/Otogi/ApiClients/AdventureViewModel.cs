using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AdventuresViewModel
    {
        [JsonProperty("Type", Required = Required.Always)]
        public WorldAdventureType Type { get; set; }

        [JsonProperty("Adventures", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<AdventureViewModel> Adventures { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static AdventuresViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AdventuresViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AdventureViewModel
    {
        [JsonProperty("Name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("MSceneId", Required = Required.Always)]
        public int MSceneId { get; set; }

        [JsonProperty("IsAvailable", Required = Required.Always)]
        public bool IsAvailable { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static AdventureViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AdventureViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UnlockAdventureResultViewModel
    {
        [JsonProperty("IsSuccess", Required = Required.Always)]
        public bool IsSuccess { get; set; }

        [JsonProperty("CurrentTickets", Required = Required.Always)]
        public int CurrentTickets { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UnlockAdventureResultViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UnlockAdventureResultViewModel>(data);
        }
    }
}
