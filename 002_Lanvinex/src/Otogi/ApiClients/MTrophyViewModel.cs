namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>トロフィー情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MTrophyViewModel 
    {
        /// <summary>トロフィーID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>トロフィー名</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("n", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>トロフィーアイコン</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("il", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IconLabel { get; set; }

        /// <summary>トロフィー説明</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("d", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MTrophyViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MTrophyViewModel> (data);
        }
    }
}
