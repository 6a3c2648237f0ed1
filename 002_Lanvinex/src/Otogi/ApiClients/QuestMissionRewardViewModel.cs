namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>クエスト達成報酬情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class QuestMissionRewardViewModel 
    {
        /// <summary>個数</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        /// <summary>アイテム名</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ItemName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemName { get; set; }

        /// <summary>アイテムId</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        /// <summary>アイテム種別</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static QuestMissionRewardViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QuestMissionRewardViewModel> (data);
        }
    }
}
