namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>クエストミッション情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class QuestMissionViewModel 
    {
        /// <summary>クエストミッション名</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>達成しているかどうか</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("IsCompleted", Required = Newtonsoft.Json.Required.Always)]
        public bool IsCompleted { get; set; }

        /// <summary>クエストミッション報酬</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Reward", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public QuestMissionRewardViewModel Reward { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static QuestMissionViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QuestMissionViewModel> (data);
        }
    }
}
