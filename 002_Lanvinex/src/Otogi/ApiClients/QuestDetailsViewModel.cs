using Albevio.ApiClients;
namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>クエスト詳細情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class QuestDetailsViewModel 
    {
        /// <summary>名前</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>APコスト</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ApCost", Required = Newtonsoft.Json.Required.Always)]
        public int ApCost { get; set; }

        /// <summary>BPコスト</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("BpCost", Required = Newtonsoft.Json.Required.Always)]
        public int BpCost { get; set; }

        /// <summary>DPコスト</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("DpCost", Required = Newtonsoft.Json.Required.Always)]
        public int DpCost { get; set; }

        /// <summary>必須アイテムID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("RequiredItemId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RequiredItemId { get; set; }

        /// <summary>必須アイテム必要個数</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("RequiredItemQuantity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RequiredItemQuantity { get; set; }

        /// <summary>挑戦可能かどうか</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("CanParticipate", Required = Newtonsoft.Json.Required.Always)]
        public bool CanParticipate { get; set; }

        /// <summary>クエスト種類</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Type", Required = Newtonsoft.Json.Required.Always)]
        public QuestType Type { get; set; }

        /// <summary>初回クリア報酬</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("FirstClearReward", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ItemViewModel> FirstClearReward { get; set; }

        /// <summary>ミッション</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Missions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<QuestMissionViewModel> Missions { get; set; }

        /// <summary>サムネイルに利用するモンスターID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ThumbnailMonsterId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ThumbnailMonsterId { get; set; }

        /// <summary>サムネイルに利用するモンスター属性</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ThumbnailMonsterAttribute", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::Constant.Attribute? ThumbnailMonsterAttribute { get; set; }

        /// <summary>BOSSが出現する可能性があるか</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("HasBoss", Required = Newtonsoft.Json.Required.Always)]
        public bool HasBoss { get; set; }

        /// <summary>クリア済み回数</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("CompleteCount", Required = Newtonsoft.Json.Required.Always)]
        public int CompleteCount { get; set; }

        /// <summary>難易度</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Difficulty", Required = Newtonsoft.Json.Required.Always)]
        public int Difficulty { get; set; }

        /// <summary>クリア後紐づくシナリオID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("AfterMSceneId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AfterMSceneId { get; set; }

        /// <summary>挑戦前紐づくシナリオID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("BeforeMSceneId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? BeforeMSceneId { get; set; }

        /// <summary>最低レアリティ</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MinRarity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Rarity? MinRarity { get; set; }

        /// <summary>最大レアリティ</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MaxRarity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Rarity? MaxRarity { get; set; }

        /// <summary>助っ人を許可するかどうか</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("IsHelperAllowed", Required = Newtonsoft.Json.Required.Always)]
        public bool IsHelperAllowed { get; set; }

        /// <summary>非表示のクエストかどうか</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("IsHidden", Required = Newtonsoft.Json.Required.Always)]
        public bool IsHidden { get; set; }

        /// <summary>サムネイルに利用するモンスター属性のリソース名</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ThumbnailMonsterCustomAttributeResourceName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ThumbnailMonsterCustomAttributeResourceName { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static QuestDetailsViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QuestDetailsViewModel> (data);
        }
    }
}
