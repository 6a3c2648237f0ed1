using Newtonsoft.Json;
using System;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UFriendViewModel
    {
        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("TorvatraUserId", Required = Required.Always)]
        public string TorvatraUserId { get; set; }

        [JsonProperty("Name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("Introduction", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Introduction { get; set; }

        [JsonProperty("Level", Required = Required.Always)]
        public int Level { get; set; }

        [JsonProperty("MMonsterId", Required = Required.Always)]
        public int MMonsterId { get; set; }

        [JsonProperty("UMonsterId", Required = Required.Always)]
        public int UMonsterId { get; set; }

        [JsonProperty("LastLogin", Required = Required.Always)]
        public DateTime LastLogin { get; set; }

        [JsonProperty("FriendStatus", Required = Required.Always)]
        public FriendStatus FriendStatus { get; set; }

        [JsonProperty("MTrophyId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MTrophyId { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UFriendViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UFriendViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AcceptFriendResult
    {
        [JsonProperty("UuserId", Required = Required.Always)]
        public int UuserId { get; set; }

        [JsonProperty("Accepted", Required = Required.Always)]
        public bool Accepted { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static AcceptFriendResult FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AcceptFriendResult>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UFriendDetailViewModel
    {
        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("TorvatraUserId", Required = Required.Always)]
        public string TorvatraUserId { get; set; }

        [JsonProperty("Name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("Introduction", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Introduction { get; set; }

        [JsonProperty("Level", Required = Required.Always)]
        public int Level { get; set; }

        [JsonProperty("MMonsterId", Required = Required.Always)]
        public int MMonsterId { get; set; }

        [JsonProperty("UMonsterId", Required = Required.Always)]
        public int UMonsterId { get; set; }

        [JsonProperty("LastLogin", Required = Required.Always)]
        public DateTime LastLogin { get; set; }

        [JsonProperty("FriendStatus", Required = Required.Always)]
        public FriendStatus FriendStatus { get; set; }

        [JsonProperty("LeaderMonster", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UMonsterDetailViewModel LeaderMonster { get; set; }

        [JsonProperty("MTrophyId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MTrophyId { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UFriendDetailViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UFriendDetailViewModel>(data);
        }
    }
}
