namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>マスターモンスターレベル表示情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MMonsterLevelViewModel 
    {
        /// <summary>レベル</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; }

        /// <summary>必要総経験値</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("TotalExperience", Required = Newtonsoft.Json.Required.Always)]
        public int TotalExperience { get; set; }
    
        /// <returns>A JSON representation of the current instance.</returns>
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <returns>An instance of type <see cref="MMonsterLevelViewModel"/> populated from the JSON.</returns>
        public static MMonsterLevelViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MMonsterLevelViewModel> (data);
        }
    }
}
