/*
 * A monster's master data read from short JSON keys: stats, evolution, a leader skill and three
 * optional sub skill slots. Each slot is stored as a category and rank pair, which
 * GetSubSkillSlotInfos bundles.
 */
using Newtonsoft.Json;

namespace Otogi.Models
{
    public class MMonster : NamedMasterModel
    {
        [JsonProperty(PropertyName = "r")]
        public Rarity Rarity { get; set; }

        [JsonProperty(PropertyName = "ls")]
        public LevelStatus LevelStatus { get; set; }

        [JsonProperty(PropertyName = "a")]
        public Attribute Attribute { get; set; }

        [JsonProperty(PropertyName = "wc")]
        public WeaponCategory WeaponCategory { get; set; }

        [JsonProperty(PropertyName = "rmid")]
        public int RootMonsterId { get; set; }

        [JsonProperty(PropertyName = "ce")]
        public int CurrentEvolution { get; set; }

        [JsonProperty(PropertyName = "ml")]
        public int MaxLevel { get; set; }

        [JsonProperty(PropertyName = "mlsid")]
        public int MLeaderSkillId { get; set; }

        /// <summary>
        /// Looked up in MasterDataManager's skill table on each access rather than stored.
        /// </summary>
        public MSkill MLeaderSkill => MasterDataManager.Instance.MSkills[MLeaderSkillId];

        /// <summary>
        /// Nullable, so a missing or null key leaves this half of slot 1 empty.
        /// </summary>
        [JsonProperty(PropertyName = "sc1")]
        public Lanvinex.BattleEngine.Models.SkillCategory? SkillCategory1 { get; set; }

        [JsonProperty(PropertyName = "sr1")]
        public SlotRank? SlotRank1 { get; set; }

        [JsonProperty(PropertyName = "sc2")]
        public Lanvinex.BattleEngine.Models.SkillCategory? SkillCategory2 { get; set; }

        [JsonProperty(PropertyName = "sr2")]
        public SlotRank? SlotRank2 { get; set; }

        [JsonProperty(PropertyName = "sc3")]
        public Lanvinex.BattleEngine.Models.SkillCategory? SkillCategory3 { get; set; }

        [JsonProperty(PropertyName = "sr3")]
        public SlotRank? SlotRank3 { get; set; }

        /// <summary>
        /// The three sub skill slots, in order.
        /// </summary>
        public SkillSlotInfo[] GetSubSkillSlotInfos()
        {
            // Builds a new array on each call, in slot order 1 to 3. A slot has HasValue false
            // when either half is null; for example, sc2 set but sr2 missing.
            return new[]
            {
                new SkillSlotInfo(SkillCategory1, SlotRank1),
                new SkillSlotInfo(SkillCategory2, SlotRank2),
                new SkillSlotInfo(SkillCategory3, SlotRank3),
            };
        }
    }
}
