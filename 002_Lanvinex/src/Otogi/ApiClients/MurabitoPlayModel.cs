namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>プレイ情報（ゲームから送信）</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MurabitoPlayModel 
    {
        /// <summary>獲得スコア</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Score", Required = Newtonsoft.Json.Required.Always)]
        public int Score { get; set; }

        /// <summary>獲得すし</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Sushi", Required = Newtonsoft.Json.Required.Always)]
        public int Sushi { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MurabitoPlayModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MurabitoPlayModel> (data);
        }
    }
}
