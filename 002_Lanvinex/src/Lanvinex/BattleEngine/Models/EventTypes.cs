/*
 * Battle event enums: enraged mode transitions, the main battle event list and mission events.
 * Three flag sets filter power effects by effect type and skill type.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    public enum EnragedModeEventType
    {
        /// <summary>
        /// Starts at 0, unlike EventTypes and MissionEvents, which start at 1.
        /// </summary>
        EnragedModeEntered = 0,
        EnragedModeEnded,

        AfterEnragedModeEntered,
        AfterEnragedModeEnded,
    }

    public enum EventTypes
    {
        /// <summary>
        /// Values follow implicitly from Initialized = 1, so MonsterAttacked is 11 and
        /// PlayerAlmostVictorious is 60. Inserting a member shifts every later value.
        /// </summary>
        Initialized = 1,
        BeforeBattleStart,
        BattleStarted,
        BattleEnded,
        WaveStarted,
        WaveEnded,
        TurnEnded,
        TurnStarted,
        MonsterSpawned,
        PlayerAlmostDefeated,
        MonsterAttacked,
        MonsterDelayedDamage,
        MonsterDelayedHealing,
        MonsterDelayedCooltimeModified,
        MonsterAttackFailed,
        MonsterDied,
        MonsterCheatedDeath,
        MonsterLootDropped,
        MonsterModelChanged,
        MonsterPartDestroyed,
        MonsterStageTransitioned,
        MonsterAttributeChanged,
        MonsterExploded,
        ExperienceGained,

        SkillReady,
        SkillMutationChanged,
        AuraEnded,
        SkillUsed,

        ItemUsed,
        ApItemUsed,

        ChainSkillReady,
        ChainSkillUsed,
        ChainSkillFailed,

        MissionFailed,
        MissionCompleted,

        Synchronized,
        ParticipantsUpdated,
        
        ParticipantsSentStamps,
        ParticipantsEffectApplied,

        NetworkError,
        NetworkBeforeConnect,
        NetworkConnectionSlow,
        NetworkConnectionRecovered,

        PhaseChanged,

        SpecialPhaseChanged,
        SpecialSkillTurnLeftChanged,

        SpecialActionMonsterSummoned,
        SpecialActionFinishingMoveShieldApplied,
        SpecialActionFinishingMoveShieldEnded,
        SpecialActionFinishingMoveShieldBroken,
        SpecialActionCageApplied,
        SpecialActionCageBroken,
        SpecialActionEnragedModeStateChanged,

        UpdateEnd,
        TimeFrozen,
        TimeUnfrozen,

        SkillEnqueued,
        ChainSkillEnqueued,

        SharedHpMonsterHpChanged,

        PlayerAlmostVictorious,
    }

    public enum MissionEvents
    {
        /// <summary>
        /// Numbered 1 to 8, from EnemyMonsterKilled to SkillChainConnected.
        /// </summary>
        EnemyMonsterKilled = 1,
        PlayerSkillUsed,
        BattleCleared,
        TurnStarted,
        ItemUsed,
        StartBattle,
        PlayerMonsterDefeated,
        SkillChainConnected
    }

    [Flags]
    public enum ExtraPowerEffectFlags
    {
        None = 0,
        /// <summary>
        /// Bits 0–1 filter by effect type, bits 2–3 are reserved, and bits 4–7 filter by skill
        /// type.
        /// </summary>
        EffectTypeConditionIncludeDamage = 1,
        EffectTypeConditionIncludeHealing = 2,
        Reserved1 = 4,
        Reserved2 = 8,
        /// <summary>
        /// The same skill-type names carry different bits in each enum:
        /// SkillTypeConditionIncludeAttack is 16 here, 1 in AdditionalPowerEffectFlags and 2 in
        /// NativeSkillAssistanceEffectFlags. Casting an integer from one of these enums to another
        /// therefore changes its meaning.
        /// </summary>
        SkillTypeConditionIncludeAttack = 0b1_0000,
        SkillTypeConditionIncludeSupport = 0b10_0000,
        SkillTypeConditionIncludeAttackMagical = 0b100_0000,
        SkillTypeConditionIncludeSupportMagical = 0b1000_0000,
    }

    [Flags]
    public enum AdditionalPowerEffectFlags
    {
        None = 0,
        SkillTypeConditionIncludeAttack = 1,
        SkillTypeConditionIncludeSupport = 2,
        SkillTypeConditionIncludeAttackMagical = 4,
        SkillTypeConditionIncludeSupportMagical = 8
    }

    [Flags]
    public enum NativeSkillAssistanceEffectFlags
    {
        None = 0,
        /// <summary>
        /// OnlyNativeSkill takes bit 0, which moves the four skill-type bits up to the values 2
        /// through 16.
        /// </summary>
        OnlyNativeSkill = 1,
        SkillTypeConditionIncludeAttack = 2,
        SkillTypeConditionIncludeSupport = 4,
        SkillTypeConditionIncludeAttackMagical = 8,
        SkillTypeConditionIncludeSupportMagical = 16,
    }
}
