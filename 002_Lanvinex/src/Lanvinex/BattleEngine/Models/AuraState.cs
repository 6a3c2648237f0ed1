/*
 * State of one aura on an entity: its type, the skill effect behind it, flags, and a nullable
 * count of turns left.
 */
namespace Lanvinex.BattleEngine.Models {
    public class AuraState {
        public int EntityId { get; set; }
        public int? TurnsLeft { get; set; }
        public AuraTypes Type { get; set; }
        public SkillEffect Effect { get; set; }
        public bool IsPassiveSkillEffect { get; set; }
        public AuraFlags Flags { get; set; }
    }
}
