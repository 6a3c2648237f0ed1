/*
 * A skill's master data read from short JSON keys, with its name and description localized by the
 * base class. Category and slot rank are plain values here, unlike a monster's nullable slot
 * pairs.
 */
using Newtonsoft.Json;

namespace Otogi.Models
{
    public class MSkill : NamedMasterModel
    {
        [JsonProperty(PropertyName = "il")]
        public string IconLabel { get; set; }

        [JsonProperty(PropertyName = "l")]
        public int Level { get; set; }

        [JsonProperty(PropertyName = "c")]
        public Lanvinex.BattleEngine.Models.SkillColor Color { get; set; }

        [JsonProperty(PropertyName = "sc")]
        public Lanvinex.BattleEngine.Models.SkillCategory SkillCategory { get; set; }

        [JsonProperty(PropertyName = "sr")]
        public SlotRank SlotRank { get; set; }

        [JsonProperty(PropertyName = "ml")]
        public int MaxLevel { get; set; }

        [JsonProperty(PropertyName = "a")]
        public Attribute Attribute { get; set; }

        /// <summary>
        /// A missing key leaves this and the other non-nullable numbers at 0.
        /// </summary>
        [JsonProperty(PropertyName = "ct")]
        public int Cooltime { get; set; }

        [JsonProperty(PropertyName = "er")]
        public SkillEffectRange EffectRange { get; set; }
    }
}
