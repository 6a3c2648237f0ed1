namespace Lanvinex.BattleEngine.Models
{
    public class AttackEffect
    {
        /// <summary>
        /// Monster receiving effect
        /// </summary>
        public MonsterState Monster { get; set; }
        public MonsterState OriginalMonster { get; set; }
        public long Damage { get; set; }
        public CalculationResultFlag Flags { get; set; }

        public bool IsMiss { get; set; }
        /// <summary>
        /// Chance block, etc
        /// </summary>
        public SkillEffect MissEffect { get; set; }
        /// <summary>
        /// Cover, etc
        /// </summary>
        public SkillEffect InterventionEffect { get; set; }
        /// <summary>
        /// Will be evaluated even if missed
        /// </summary>
        public bool IsAdditionalEffect { get; set; }
    }
}
