using Lanvinex.BattleEngine.Models;
namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>マスターモンスター進化情報</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MMonsterEvolutionRootViewModel 
    {
        /// <summary>主キー</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>次のマスターモンスターID</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("NextMMonsterId", Required = Newtonsoft.Json.Required.Always)]
        public int NextMMonsterId { get; set; }

        /// <summary>スキルカテゴリ1</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SkillCategory1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SkillCategory? SkillCategory1 { get; set; }

        /// <summary>スキルカテゴリ2</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SkillCategory2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SkillCategory? SkillCategory2 { get; set; }

        /// <summary>スキルカテゴリ3</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SkillCategory3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SkillCategory? SkillCategory3 { get; set; }

        /// <summary>スロットランク1</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SlotRank1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SlotRank? SlotRank1 { get; set; }

        /// <summary>スロットランク2</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SlotRank2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SlotRank? SlotRank2 { get; set; }

        /// <summary>スロットランク3</summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SlotRank3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SlotRank? SlotRank3 { get; set; }
    
        /// <returns>A JSON representation of the current instance.</returns>
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <returns>An instance of type <see cref="MMonsterEvolutionRootViewModel"/> populated from the JSON.</returns>
        public static MMonsterEvolutionRootViewModel FromJson (string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MMonsterEvolutionRootViewModel> (data);
        }
    }
}
