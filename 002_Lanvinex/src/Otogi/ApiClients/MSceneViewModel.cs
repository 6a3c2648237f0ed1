namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>シーン情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MSceneViewModel 
    {
        /// <summary>シーンID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>シーン名</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }

        /// <summary>シーン詳細情報</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MSceneDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<MSceneDetailViewModel> MSceneDetails { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MSceneViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MSceneViewModel> (data);
        }
    }
}
