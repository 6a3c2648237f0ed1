namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>排出物</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GachaItemViewModel 
    {
        /// <summary>排出物ID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        /// <summary>排出物種別</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        /// <summary>レアリティ</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Rarity", Required = Newtonsoft.Json.Required.Always)]
        public Rarity Rarity { get; set; }

        /// <summary>ガチャ排出物引き換えアイテムID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("GachaExchangeItemId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? GachaExchangeItemId { get; set; }

        /// <summary>個数</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GachaItemViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GachaItemViewModel> (data);
        }
    }
}
