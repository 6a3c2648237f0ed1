using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WorldAdventureViewModel
    {
        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("IsSelectable", Required = Required.Always)]
        public bool IsSelectable { get; set; }

        [JsonProperty("Order", Required = Required.Always)]
        public int Order { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static WorldAdventureViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<WorldAdventureViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UAdventureInfoViewModel
    {
        [JsonProperty("CurrentTickets", Required = Required.Always)]
        public int CurrentTickets { get; set; }

        [JsonProperty("WorldAdventureGroups", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<WorldAdventureGroupViewModel> WorldAdventureGroups { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UAdventureInfoViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UAdventureInfoViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WorldAdventureGroupViewModel
    {
        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("Name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("Order", Required = Required.Always)]
        public int Order { get; set; }

        [JsonProperty("Type", Required = Required.Always)]
        public AdventureGroupType Type { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static WorldAdventureGroupViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<WorldAdventureGroupViewModel>(data);
        }
    }
}
