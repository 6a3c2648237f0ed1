namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>Tips情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MTipsViewModel 
    {
        /// <summary>タイトル</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }

        /// <summary>Tips</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Tips", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Tips { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MTipsViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MTipsViewModel> (data);
        }
    }
}
