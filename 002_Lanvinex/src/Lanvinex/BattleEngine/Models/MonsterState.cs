/*
 * Live battle state of one monster entity: its master Monster reference, position, current status,
 * skill and aura states, flags, nullable attribute overrides, altered status, owning entity id,
 * attack progress and AI scenario state. BattleUtils.IsRealMonter reads SpecialActionMonsterType,
 * where null counts as a real monster.
 */
namespace Lanvinex.BattleEngine.Models {
    public class MonsterState {
        public int EntityId { get; set; }
        public int MonsterId { get; set; }
        public Monster MonsterRef { get; set; }
        public MonsterPosition Position { get; set; }
        public MonsterStatusState Status { get; set; }
        public SkillState[] Skills { get; set; }
        public MonsterStateFlags Flags { get; set; }
        public AuraState[] Auras { get; set; }
        public string ModelId { get; set; }
        public Attribute? Attribute { get; set; }
        public Attribute? DamageAttribute { get; set; }
        public Status AlteredStatus { get; set; }
        public int? BelongsToEntityId { get; set; }
        public int? AttackProgress { get; set; }
        public SpecialActionMonsterType? SpecialActionMonsterType { get; set; }
        public MonsterAiScenarioState AiScenarioState { get; set; }

        /// <summary>
        /// Starts with a default position, an empty status, empty skill and aura arrays and a fresh
        /// AI state. MonsterRef and AlteredStatus stay null.
        /// </summary>
        public MonsterState() {
            this.Position = new MonsterPosition();
            this.Status = new MonsterStatusState();
            this.Skills = new SkillState[] { };
            this.Auras = new AuraState[] { };
            this.AiScenarioState = new MonsterAiScenarioState();
        }
    }
}
