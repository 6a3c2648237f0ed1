/*
 * A weapon's master data read from short JSON keys: a status block, category, rarity and an
 * optional skill.
 */
using Newtonsoft.Json;

namespace Otogi.Models
{
    public class MWeapon : NamedMasterModel
    {
        [JsonProperty(PropertyName = "rmid")]
        public int? RootMonsterId { get; set; }

        [JsonProperty(PropertyName = "sp")]
        public int SellPrice { get; set; }

        [JsonProperty(PropertyName = "s")]
        public ApiClients.StatusViewModel Status { get; set; }

        [JsonProperty(PropertyName = "r")]
        public Rarity Rarity { get; set; }

        [JsonProperty(PropertyName = "wc")]
        public WeaponCategory WeaponCategory { get; set; }

        [JsonProperty(PropertyName = "msid")]
        public int? MSkillId { get; set; }

        /// <summary>
        /// Null when no skill id is set; otherwise looked up in MasterDataManager's skill table on
        /// each access.
        /// </summary>
        public MSkill MSkill => MSkillId.HasValue ? MasterDataManager.Instance.MSkills[MSkillId.Value] : null;
    }
}
