/*
 * Server-side kinds sent as numbers. Each enum's declaration order sets its wire values, the empty
 * enums only give a type to raw numbers, and the flag enums combine bits.
 */
namespace Otogi.ApiClients
{
    /// <summary>
    /// クエストの種類（サーバーモデル）
    /// </summary>
    public enum QuestType
    {
        /// <summary>
        /// Numbered from 0 in order, so Raid = 1 and HalfTimeAttack = 6; keep the order to keep the
        /// values.
        /// </summary>
        Normal,
        Raid,
        Event,
        Event_UnisonBossBattle,
        TenBattle,
        TowerMission,
        HalfTimeAttack,
    }

    /// <summary>
    /// ガチャのバッジ（ガチャ・マスター共通のフラグ）
    /// </summary>
    [System.Flags]
    public enum GachaBadge
    {
        /// <summary>
        /// None means no badge; LastDay | Fes = 3 for a gacha with both.
        /// </summary>
        None = 0,
        LastDay = 1 << 0,
        Fes = 1 << 1,
    }

    /// <summary>
    /// コゼットのミニゲームで選べるキャラクター
    /// </summary>
    public enum MiniGameCosetteCharacter
    {
        Human,
        Vermelio,
        Dorothy,
        Marius,
    }

    /// <summary>
    /// 精霊スロットの装備枠
    /// </summary>
    public enum SpiritEquipmentSlots
    {
        First,
        Second,
    }

    // 以下はサーバーが数値で返す種類。名前で使われる値はまだない。
    public enum GachaTabs { }

    public enum PartyCategoryType { }

    public enum AcademyStatus { }

    public enum WorldTypes { }

    public enum BundleSaleRarities { }

    public enum BundleSaleSkillSlotRanks { }

    public enum NewsCategory { }

    public enum ViewType { }

    public enum RaidStatuses { }

    public enum AdventureGroupType { }

    public enum WorldAdventureType { }

    /// <summary>
    /// ミッションを進める出来事（サーバーモデル） 旧EventManagerのConstant.Eventsにレイドの出来事を足したもの
    /// 旧と同じ名前は同じ値、レイドの出来事は旧の最後(ClearTowerLevel)の後に続く
    /// </summary>
    public enum Events
    {
        EnemyKill = Constant.Events.EnemyKill,
        /// <summary>
        /// Continues right after Constant.Events.ClearTowerLevel, so Raid, RaidBossResult and
        /// BossDescription take the next three values in turn.
        /// </summary>
        RaidProgress = Constant.Events.ClearTowerLevel + 1,
        Raid,
        RaidBossResult,
        BossDescription,
    }
}

namespace Otogi
{
    /// <summary>
    /// レイドの参加募集範囲（フレンド・フレンド以外の組み合わせ）
    /// </summary>
    [System.Flags]
    public enum RaidParticipationModes
    {
        /// <summary>
        /// Solo is no bit set, and Everyone = Friends | NotFriends = 3, so a mode with both bits
        /// equals Everyone.
        /// </summary>
        Solo = 0,
        Friends = 1 << 0,
        NotFriends = 1 << 1,
        Everyone = Friends | NotFriends,
    }
}

namespace Albevio.ApiClients
{
    public enum AdditionalLootSource { }

    public enum MMissionCategoryTypes { }
}
