/*
 * Defines the numeric vocabulary for skills: category, how long an effect lasts, behaviour flags,
 * trigger conditions, effect kinds, target ranges and result kinds. A member's value comes only
 * from declaration order unless it is written out, so inserting a member above others renumbers
 * every member after it, while appending keeps existing numbers stable. Five of the eight types
 * start at 1 and name no 0, so a zero-initialized field of those types matches no member.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    /// <summary>
    /// Attack is 1 and each following member adds one, so Heal is 6 and PowerSeed is 8.
    /// </summary>
    public enum SkillCategory
    {
        Attack = 1,
        Support,
        AttackMagical,
        SupportMagical,
        Passive,
        // Albevio.SkillSlotIcon が色分けする区分 (ほかに相当するものがない)
        Heal,
        Boths,
        // 名前は001の戦闘クライアントが使うもの (既存に相当するものがない)
        PowerSeed,
    }

    /// <summary>
    /// Turn has value 0, so a zero-initialized field of this type reads as Turn;
    /// DuringSkillExecution is 4.
    /// </summary>
    public enum SkillEffectDurationModes
    {
        Turn,
        Action,
        DamageTaken,
        Charge,
        DuringSkillExecution,
    }

    /// <summary>
    /// Each member is a separate bit, so several combine with bitwise OR, for example
    /// IgnoreCooltimePenalty | DoNotPenalizeOtherSkills gives 9, and a single one is tested with
    /// AND against its bit.
    /// </summary>
    public enum SkillFlags
    {
        None = 0,
        IgnoreCooltimePenalty = 0x1,
        HideSkillCard = 0x2,
        IgnoreCooltimeModificationEffects = 0x4,
        DoNotPenalizeOtherSkills = 0x8,
    }

    /// <summary>
    /// Numbered from 1 in order, so HPPercentLessThan is 5 and HasDummyCounterEffects is 13.
    /// </summary>
    public enum SkillTriggerConditions
    {
        BattleStart = 1,
        WaveStart,
        TurnStart,
        HPPercentMoreThan,
        HPPercentLessThan,
        StartingFromTurn,
        AfterAction,
        BeforeAction,
        AttributeWeaponRarityInParty,
        SkillEffectEnded,
        ChainSkillPointsMoreThan,
        ChainSkillPointsLessThan,
        HasDummyCounterEffects
    }

    /// <summary>
    /// Counted from Damage = 1 without gaps through the whole list, including the commented groups:
    /// Resurrect is 67, DamageOverTimeEffect 68, OverKillEffect 85, Pray 86 and REMOVE_EFFECT 91.
    /// </summary>
    public enum SkillEffectTypes
    {
        Damage = 1,
        Healing,
        MaxHPEffect,
        AttackPowerEffect,
        DefenceEffect,
        MagicalAttackPowerEffect,
        HealingPowerEffect,
        SpeedEffect,
        CriticalStrikeChanceEffect,
        CooltimeLeft,
        PoisonEffect,
        ParalysisControlEffect,
        ConfusionControlEffect,
        EnchantedControlEffect,
        CurseControlEffect,
        SealControlEffect,
        StunControlEffect,
        SleepControlEffect,
        AllControlEffects,
        UserExperienceBonus,
        MonsterExperienceBonus,
        MoneyBonus,
        ItemDropchanceBonus,
        CooltimeSpeedMultiplierEffect,
        ResistanceEffect,
        LifeLeech,
        AllBuffs,
        Recovery,
        AdditionalLoot,
        Buffs,
        Intervention,
        Threatening,
        CheatDeath,
        Dodge,
        ChainSkillExtraPower,
        TurnStartCooltimeLeft,
        ExtraPowerMultiplier,
        NativeSkillAssistance,
        ChainSkillExtraPoints,
        Retaliation,
        CooltimePenaltyModifier,
        SublimateSkill,
        SelfExplosion,
        Multistrike,
        DamageReflection,
        ExtraAttack,
        AuraPowerLimitBreak,
        AmplifyFood,
        Buffsteal,
        StealItem,
        CooltimeLeftWeakness,
        CriticalDamage,
        AllDebuffs,
        Debuffs,
        ChangeDamageAttribute,
        BonusEventPoints,
        PartDestructionBonus,
        AdditionalPower,
        DamageReflectionPenetration,
        ChainSkillPointsModification,
        StealItemPower,
        DummyCounter,
        TransferDebuff,
        DestroyPart,
        DamageMultiplier,
        TriggerAura,
        Resurrect,

        // Named by BattleManager's effect icon and description tables.
        DamageOverTimeEffect,
        Stun,
        TauntEffect,
        ImmobilityEffect,
        BlindEffect,
        CTFillImpededEffect,
        GrimReaperTagEffect,
        UsingPreventsEffect,
        RecoverHitPointEffect,
        RecoverPowerReductionEffect,
        DamageReductionEffect,
        RemainingCTEffect,
        TrueDamageEffect,
        GiveTargetConcentratedAttack,
        RecoveryReductionEffect,
        EffectWhenReceivingDamageEffect,
        DodgeCriticalEffect,
        OverKillEffect,
        // 名前は001の戦闘クライアントが使うもの (既存に相当するものがない)
        Pray,
        BurningDown,
        COMBO,
        OPERATION,
        FORCED_COOL_TIME_ELAPSED,
        REMOVE_EFFECT,
    }

    /// <summary>
    /// Zero is OnlySameSideFriends, so a zero-initialized field defaults to the same-side reading.
    /// </summary>
    public enum SkillEffectRangeMode
    {
        OnlySameSideFriends = 0,
        BothSidesFriends = 1,
    }

    /// <summary>
    /// Numbered from EnemyOne = 1; the blank-line groups leave no gaps, so Self is 7,
    /// FireAttributeFriend 11, FireAttributeEnemy 18, ActionContext 23 and Spirit 29.
    /// </summary>
    public enum SkillEffectRange
    {
        EnemyOne = 1,
        EnemyAll,
        EnemyMultipleRandom,

        FriendOne,
        FriendAll,
        FriendMultipleRandom,

        Self,
        FriendExceptSelf,

        EveryoneExceptSelf,
        Everyone,

        FireAttributeFriend,
        WaterAttributeFriend,
        TreeAttributeFriend,
        LightAttributeFriend,
        DarknessAttributeFriend,

        PartyAll,
        PartyAllExceptSelf,

        FireAttributeEnemy,
        WaterAttributeEnemy,
        TreeAttributeEnemy,
        LightAttributeEnemy,
        DarknessAttributeEnemy,

        ActionContext,

        AttributeWeaponRarityParty,
        AttributeWeaponRarityEnemy,

        NoAttributeEnemy,

        BossFriend,

        FriendExceptSummoned,

        Spirit
    }

    /// <summary>
    /// Damage is 1 and values rise by one, so FIX is 6 and ABILITY_NULLIFICATION is 7.
    /// </summary>
    public enum SkillEffectResultTypes
    {
        Damage = 1,
        Heal,
        Aura,
        EffectApplied,
        AuraTransfered,
        // 名前は001の戦闘クライアントが使うもの (既存に相当するものがない)
        FIX,
        ABILITY_NULLIFICATION,
    }
}
