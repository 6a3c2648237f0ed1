public partial class Constant
{
    /// <summary>
    /// スキルの種類
    /// </summary>
    public enum SkillEffectTypes
    {
        /// <summary>
        /// ダメージ
        /// </summary>
        Damage = 1,

        /// <summary>
        /// 回復
        /// </summary>
        Healing = 2,

        /// <summary>
        /// HP効果
        /// </summary>
        MaxHPEffect = 3,

        /// <summary>
        /// 攻撃力効果
        /// </summary>
        AttackPowerEffect = 4,

        /// <summary>
        /// 防御力効果
        /// </summary>
        DefenceEffect = 5,

        /// <summary>
        /// 魔法効果
        /// </summary>
        MagicalAttackPowerEffect = 6,

        /// <summary>
        /// 回復力効果
        /// </summary>
        HealingPowerEffect = 7,

        /// <summary>
        /// 速さ効果
        /// </summary>
        SpeedEffect = 8,

        /// <summary>
        /// クリティカル効果
        /// </summary>
        CriticalStrikeChanceEffect = 9,

        /// <summary>
        /// クールタイム効果
        /// </summary>
        CooltimeLeft = 10,

        /// <summary>
        /// 猛毒効果
        /// </summary>
        PoisonEffect = 11,

        /// <summary>
        /// 麻痺効果
        /// </summary>
        ParalysisControlEffect = 12,

        /// <summary>
        /// 幻惑効果
        /// </summary>
        ConfusionControlEffect = 13,

        /// <summary>
        /// 魅了効果
        /// </summary>
        EnchantedControlEffect = 14,

        /// <summary>
        /// 呪詛効果
        /// </summary>
        CurseControlEffect = 15,

        /// <summary>
        /// 封印効果
        /// </summary>
        SealControlEffect = 16,

        /// <summary>
        /// 行動不能効果
        /// </summary>
        StunControlEffect = 17,

        /// <summary>
        /// 睡眠効果
        /// </summary>
        SleepControlEffect = 18,

        /// <summary>
        /// 状態異常無効効果
        /// </summary>
        AllControlEffects = 19,

        /// <summary>
        /// 探険隊経験値上昇効果
        /// </summary>
        UserExperienceBonus = 20,

        /// <summary>
        /// 魂経験値上昇効果
        /// </summary>
        MonsterExperienceBonus = 21,

        /// <summary>
        /// ゴールド上昇効果
        /// </summary>
        MoneyBonus = 22,

        /// <summary>
        /// 素材ドロップ率上昇効果
        /// </summary>
        ItemDropchanceBonus = 23,

        /// <summary>
        /// クールタイム上昇
        /// </summary>
        CooltimeSpeedMultiplierEffect = 24,

        /// <summary>
        /// 耐性アップ効果
        /// </summary>
        ResistanceEffect = 25,

        /// <summary>
        /// 吸収
        /// </summary>
        LifeLeech = 26,

        /// <summary>
        /// バフ
        /// </summary>
        AllBuffs = 27,

        /// <summary>
        /// 回復と吸収
        /// </summary>
        Recovery = 28,
    }
}
