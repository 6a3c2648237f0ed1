namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>ガチャ当たり排出物リスト</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GachaItemsInfoViewModel 
    {
        /// <summary>ガチャID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MGachaId", Required = Newtonsoft.Json.Required.Always)]
        public int MGachaId { get; set; }

        /// <summary>排出確率</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Probability", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.Dictionary<string, double> Probability { get; set; }

        /// <summary>排出物</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Items", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<GachaItemViewModel> Items { get; set; }

        /// <summary>ボーナス排出物</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("BonusItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<GachaItemViewModel> BonusItems { get; set; }

        /// <summary>追加排出物</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("AdditionalItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<GachaItemViewModel> AdditionalItems { get; set; }

        /// <summary>天井処理情報</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("BadLuckProtection", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GachaBadLuckProtectionViewModel BadLuckProtection { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GachaItemsInfoViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GachaItemsInfoViewModel> (data);
        }
    }
}
