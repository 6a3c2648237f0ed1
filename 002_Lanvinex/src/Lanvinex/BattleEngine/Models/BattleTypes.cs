/*
 * Battle classification enums: size, mode, feature bits, field side, effect target bits, outcome,
 * meter kind and reward box kind.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    public enum BattleSizes
    {
        /// <summary>
        /// Values run from Unknown = 0 to OneWayMulti = 7 on one implicit counter, so inserting a
        /// member shifts every member after it.
        /// </summary>
        Unknown = 0,
        SixMonsterBattle,
        TwelveMonsterBattle,
        // 名前は001の戦闘クライアントが使うもの (既存に相当するものがない)
        Party,
        Half,
        Small,
        AUTO,
        OneWayMulti,
    }

    public enum BattleModes
    {
        Unknown = 0,
        SinglePlayerBattle,
        RaidBattle,
        TempleBattle,
        PhasedTurnBattle,
        TempleBattleTimeAttack,
        RealtimeBattle,
        // 名前は001の戦闘クライアントが使うもの (既存に相当するものがない)
        Sea,
        Tutorial,
        BOTH,
        // 001の塔バトルの名前: ターンのタイマー(とスタンプ)を出すレイド・フェーズ制のバトル
        TowerBattle = RaidBattle,
        /// <summary>
        /// TowerBattle and this member are aliases equal to RaidBattle (2) and PhasedTurnBattle
        /// (4). A switch cannot list both names of one value, and converting 2 or 4 to text may
        /// give either name.
        /// </summary>
        TowerSpaceMapBattle = PhasedTurnBattle,
    }

    public enum BattleFeatures
    {
        /// <summary>
        /// The values are powers of two, so features can combine: ShowMeter |
        /// ShowBattleTimeLeftClock = 24.
        /// </summary>
        None = 0,
        HasBossWithSpecialSkillAction = 1,
        HasBossWithEnrage = 2,
        VictoryIsAnOption = 4,
        ShowMeter = 8,
        ShowBattleTimeLeftClock = 16,
        // 名前は001の戦闘クライアントが使うもの (既存に相当するものがない)
        Mission = 32,
    }

    public enum BattlefieldSide
    {
        Right = 0,
        Left,
        Middle
    }

    [Flags]
    public enum BattlefieldEffectTargets
    {
        None = 0,
        PlayerParty = 1,
        /// <summary>
        /// Implicit numbering after 1 makes this 2, so Everyone is 1 | 2 = 3.
        /// </summary>
        EnemyParty,
        Everyone = PlayerParty | EnemyParty,
    }

    public enum BattleOutcome
    {
        /// <summary>
        /// Unknwon is 0 and is therefore the default value of a BattleOutcome.
        /// </summary>
        Unknwon,
        Victory,
        Defeat,
        OutOfTime,
    }

    public enum MeterTypes
    {
        None = 0,
        TotalDamage = 1
    }

    public enum BoxType
    {
        CopperBox = 1,
        SilverBox,
        GoldBox,
        GoldBoxSpecial,
        CopperBag,
        SilverBag,
        GoldBag,
        GoldBagSpecial,
        GoldBoxThunder,
        GoldBagThunder
    }
}
