namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>商品</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ProductViewModel 
    {
        /// <summary>商品Id</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>購入可能か</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Buyable", Required = Newtonsoft.Json.Required.Always)]
        public bool Buyable { get; set; }

        /// <summary>金額</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MoneyPrice", Required = Newtonsoft.Json.Required.Always)]
        public int MoneyPrice { get; set; }

        /// <summary>個数</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        /// <summary>アイテムId</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        /// <summary>商品種別</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        /// <summary>商品名</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ItemName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemName { get; set; }

        /// <summary>期限付き商品の残り時間</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("TimeRest", Required = Newtonsoft.Json.Required.Always)]
        public System.TimeSpan TimeRest { get; set; }

        /// <summary>在庫があるか</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("IsInStock", Required = Newtonsoft.Json.Required.Always)]
        public bool IsInStock { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ProductViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ProductViewModel> (data);
        }
    }
}
