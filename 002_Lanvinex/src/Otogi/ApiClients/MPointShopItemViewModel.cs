namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>ポイントショップマスタ情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MPointShopItemViewModel 
    {
        /// <summary>主キー</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>商品名</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>値段</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Price", Required = Newtonsoft.Json.Required.Always)]
        public int Price { get; set; }

        /// <summary>累計交換限度数</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("TotalQuantity", Required = Newtonsoft.Json.Required.Always)]
        public int TotalQuantity { get; set; }

        /// <summary>交換数</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        /// <summary>追加交換数</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("AdditionalQuantity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AdditionalQuantity { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MPointShopItemViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MPointShopItemViewModel> (data);
        }
    }
}
