/*
 * Defines bit flags naming why an action failed, so several reasons can be carried together in one
 * int value.
 */
using System;

public partial class Constant
{
    /// <summary>
    /// With Flags, ToString lists each set reason, e.g. 1 | 4 prints "NotEnoughActionPoints,
    /// NotEnoughItems".
    /// </summary>
    [Flags]
    public enum FailedReasons
    {
        /// <summary>
        /// None means no failure bit is set.
        /// </summary>
        None = 0,
        NotEnoughActionPoints = 1 << 0,
        NotEnoughBattlePoints = 1 << 1,
        NotEnoughItems = 1 << 2,
        TooManyMonsters = 1 << 3,
        TooManyAccessories = 1 << 4,
        TooManyWeapons = 1 << 5,
        QuestIsNotUnlocked = 1 << 6,

        HasActiveRaid = 1 << 7,
        RaidCannotJoinSelf = 1 << 8,
        RaidWrongStatus = 1 << 9,

        RaidParticipationLimited = 1 << 10,

        //チケット不足
        RaidNoTickets = 1 << 11,

        /// <summary>
        /// イベントに期限切れをエラーとする
        /// </summary>
        EventIsNotActive = 1 << 12,

        /// <summary>
        /// パーティ人数が異なる
        /// </summary>
        PartyWrongSize = 1 << 13,

        /// <summary>
        /// 財宝不足をエラーとして返す
        /// </summary>
        NotEnoughDungeonPoints = 1 << 14,

        /// <summary>
        /// 他の戦闘に参加しているエラーを追加
        /// </summary>
        HasActiveBattle = 1 << 15,

        /// <summary>
        /// Other sits on bit 30, leaving bits 16 to 29 free for new reasons.
        /// </summary>
        Other = 1 << 30,
    }
}
