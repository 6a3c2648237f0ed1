namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>シーン詳細情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MSceneDetailViewModel 
    {
        /// <summary>詳細ID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>所属シーンID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MSceneId", Required = Newtonsoft.Json.Required.Always)]
        public int MSceneId { get; set; }

        /// <summary>アダルトフラグ</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("IsAdult", Required = Newtonsoft.Json.Required.Always)]
        public bool IsAdult { get; set; }

        /// <summary>読み進み順番</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ViewOrder", Required = Newtonsoft.Json.Required.Always)]
        public int ViewOrder { get; set; }

        /// <summary>表示位置</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Position", Required = Newtonsoft.Json.Required.Always)]
        public int Position { get; set; }

        /// <summary>名前</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>セリフ</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Phrase", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Phrase { get; set; }

        /// <summary>セリフ文字サイズ</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("PhraseFontSize", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PhraseFontSize { get; set; }

        /// <summary>セリフセンタリング</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("IsPhraseCenter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsPhraseCenter { get; set; }

        /// <summary>吹き出し</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SpeechBalloon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SpeechBalloon { get; set; }

        /// <summary>キャラクター</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MMonsterId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MMonsterId { get; set; }

        /// <summary>感情ID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("EmotionId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? EmotionId { get; set; }

        /// <summary>フレーム画像</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("FrameImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FrameImage { get; set; }

        /// <summary>キャラクターアニメーション</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("CharaAnimation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CharaAnimation { get; set; }

        /// <summary>音声ファイル名</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("VoiceFileName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VoiceFileName { get; set; }

        /// <summary>ヒント画像名</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("HintImageName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HintImageName { get; set; }

        /// <summary>背景画像</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("BackgroundImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BackgroundImage { get; set; }

        /// <summary>BGM</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("BGM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BGM { get; set; }

        /// <summary>効果音</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SE { get; set; }

        /// <summary>エフェクト</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Effect", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Effect { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MSceneDetailViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MSceneDetailViewModel> (data);
        }
    }
}
