namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>お知らせマスタ情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MNewsViewModel 
    {
        /// <summary>主キー</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>タイトル</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }

        /// <summary>お知らせ内容</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Body", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Body { get; set; }

        /// <summary>お知らせ種別</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("NewsCategory", Required = Newtonsoft.Json.Required.Always)]
        public NewsCategory NewsCategory { get; set; }

        /// <summary>表示種別</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ViewType", Required = Newtonsoft.Json.Required.Always)]
        public ViewType ViewType { get; set; }

        /// <summary>表示順</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        /// <summary>開始日</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("FromDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime FromDate { get; set; }

        /// <summary>更新日</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LastUpdateDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime LastUpdateDate { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MNewsViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MNewsViewModel> (data);
        }
    }
}
