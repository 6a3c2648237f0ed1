namespace Lanvinex.BattleEngine.Models
{
    /// <summary>
    /// スキル効果結果
    /// </summary>
    public class SkillEffectResult
    {
        /// <summary>
        /// 結果を適用するモンスター
        /// </summary>
        public MonsterState Monster
        {
            get;
            set;
        }

        /// <summary>
        /// 効果種別
        /// </summary>
        public SkillEffectResultTypes EffectType
        {
            get;
            set;
        }

        /// <summary>
        /// 効果値
        /// </summary>
        /// <remarks>
        /// <para>ダメージ、回復など効果種別による。</para>
        /// </remarks>
        public long EffectValue
        {
            get;
            set;
        }

        /// <summary>
        /// 効果の参照
        /// </summary>
        public SkillEffect SkillEffectRef
        {
            get;
            set;
        }

        /// <summary>
        /// 発生した効果の結果のフラグ
        /// </summary>
        public CalculationResultFlag EffectFlags
        {
            get;
            set;
        }

        /// <summary>
        /// 本来の対象モンスター
        /// </summary>
        public MonsterState OriginalMonster
        {
            get;
            set;
        }

        /// <summary>
        /// 割り込んだ効果
        /// </summary>
        public SkillEffect InterventionEffect
        {
            get;
            set;
        }

        /// <summary>
        /// ダメージ反射の効果
        /// </summary>
        public SkillEffect DamageReflectionEffect
        {
            get;
            set;
        }

        /// <summary>
        /// 追加効果か
        /// </summary>
        public bool IsAdditionalEffect
        {
            get;
            set;
        }

        /// <summary>
        /// オーラの状態
        /// </summary>
        public AuraState AuraState
        {
            get;
            set;
        }
    }
}
