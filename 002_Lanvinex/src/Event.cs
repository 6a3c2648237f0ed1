using System;
using System.Collections.Generic;
using Otogi;
using Otogi.ApiClients;
using UnityEngine;

/// <summary>
/// イベント関連アクセス
/// </summary>
[Serializable]
public class Event
{
    /// <summary>
    /// イベントID
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// イベント種別
    /// </summary>
    public Constant.EventTypes EventType { get; set; }

    /// <summary>
    /// イベント開始日時
    /// </summary>
    public DateTime StartDate { get; set; }

    /// <summary>
    /// イベント終了日時
    /// </summary>
    public DateTime EndDate { get; set; }

    /// <summary>
    /// 引き換え所終了日時
    /// </summary>
    public DateTime? ExchangeEndDate { get; set; }

    /// <summary>
    /// 曜日指定
    /// </summary>
    public System.DayOfWeek? DayOfWeek { get; set; }

    /// <summary>
    /// イベント（ボス）名
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// ランディングページ出力有無
    /// </summary>
    public bool ShowLandingPage { get; set; }

    /// <summary>
    /// バナー表示UI
    /// </summary>
    public string BannerResourceUri { get; set; }

    /// <summary>
    /// バトルBGM
    /// </summary>
    public string BackgroundMusicUri { get; set; }

    /// <summary>
    /// 所持通貨情報
    /// </summary>
    public int[] Currency { get; set; }

    /// <summary>
    /// ワールド情報
    /// </summary>
    public WorldInfoViewModel[] Worlds { get; set; }

    /// <summary>
    /// 現在挑戦中の討伐クエスト名
    /// </summary>
    public string CurrentQuestName { get; set; }

    /// <summary>
    /// ミッション情報
    /// </summary>
    public EventMissionViewModel EventMission { get; set; }

    /// <summary>
    /// 全員参加型ミッション情報
    /// </summary>
    public UsersCollaborationMissionViewModel[] AllUsersEvent;

    /// <summary>
    /// ユニゾンボス情報
    /// </summary>
    public EventUnisonBossViewModel UnisonBoss;

    /// <summary>
    /// 多討伐周回情報
    /// </summary>
    public EventRaidViewModel Raid;

    public EventTempleViewModel Temple;

    /// <summary>
    /// すれ違い寺院ミニゲーム情報
    /// </summary>
    public MiniGameDetailsViewModel MiniGame { get; set; }

    /// <summary>
    /// 全員参加型ミッションの有無
    /// </summary>
    public bool HasUsersCollaborationMissions { get; set; }

    /// <summary>
    /// すれ違い寺院の排出ガチャラインナップ
    /// </summary>
    public int[] MGachaIds { get; set; }

    /// <summary>
    /// 多討伐周回イベント情報(UserRaidDetails)
    /// </summary>
    public RaidDetailsViewModel UserRaid { get; set; }

    /// <summary>
    /// ミニゲーム情報
    /// </summary>
    public class MiniGameDetailsViewModel
    {
        /// <summary>
        /// 花咲ワンワン情報
        /// </summary>
        public HanasakaWanWanDetailsViewModel HanasakaWanWan { get; set; }

        /// <summary>
        /// 花咲ワンワン情報ViewModel
        /// </summary>
        public class HanasakaWanWanDetailsViewModel
        {
            /// <summary>
            /// 小判の個数
            /// </summary>
            public int KobanCount { get; set; }

            /// <summary>
            /// MItemModelのId ※ただしIDは定数管理する
            /// </summary>
            public int BatteryMItemId { get; set; }

            /// <summary>
            /// バッテリーの個数
            /// </summary>
            public int BatteryCount { get; set; }
        }
    }

    /// <summary>
    /// ミッションViewModel
    /// </summary>
    public class EventMissionViewModel
    {
        /// <summary>
        /// ミッションID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 到達条件となるクエスト名(到達条件)
        /// </summary>
        public string MissionQuestName { get; set; }

        /// <summary>
        /// イベント名(ボスの名称)
        /// </summary>
        public string MissionName { get; set; }

        /// <summary>
        /// ミッション完了フラグ
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// ミッション報酬受領フラグ
        /// </summary>
        public bool IsReceived { get; set; }

        /// <summary>
        /// ミッション報酬アイテムID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// ミッション報酬アイテムタイプ
        /// </summary>
        public ItemType ItemType { get; set; }

        /// <summary>
        /// ミッション報酬アイテム個数
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// ミッション報酬アイテム名
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// イベント完了までの回数
        /// </summary>
        public int EventsToGoal { get; set; }

        /// <summary>
        /// イベントの挑戦回数
        /// </summary>
        public int EventsCount { get; set; }

        /// <summary>
        /// イベント種別(親ジャンル)
        /// </summary>
        public Constant.Events EventType { get; set; }
    }

    /// <summary>
    /// ユニゾンボスViewModel
    /// </summary>
    public class EventUnisonBossViewModel
    {
        /// <summary>
        /// ユニゾンボスのMaxHp
        /// </summary>
        public int MaxHp { get; set; }

        /// <summary>
        /// 残りHp
        /// </summary>
        public int CurrentHp { get; set; }

        /// <summary>
        /// 残り時間
        /// </summary>
        public TimeSpan TimeLeft { get; set; }

        /// <summary>
        /// 最後に与えたダメージ
        /// </summary>
        public int? LatestDamage { get; set; }

        /// <summary>
        /// 獲得pt
        /// </summary>
        public int? ReceivedPoints { get; set; }

        /// <summary>
        /// クリティカルが発生したかどうか
        /// </summary>
        public bool? IsCritical { get; set; }

        /// <summary>
        /// ユニゾンボスから撤退しているかどうか
        /// </summary>
        public bool? IsRetreated { get; set; }

        /// <summary>
        /// マルチの場合のパーティー募集人数
        /// </summary>
        public int PartyMaxSize { get; set; }

        /// <summary>
        /// マルチの場合のパーティー募集現在人数
        /// </summary>
        public int PartyCurrentSize { get; set; }

        /// <summary>
        /// パーティーID
        /// </summary>
        public int? PartyId { get; set; }

        /// <summary>
        /// 現段階での総ポイント
        /// </summary>
        public int CurrentPoints { get; set; }

        /// <summary>
        /// シリアルナンバー
        /// </summary>
        public int SerialNumber { get; set; }

        /// <summary>
        /// 最後にあたえたダメージ（実ダメージ）
        /// </summary>
        public int? LatestActualDamage { get; set; }

        /// <summary>
        /// ブレイハンター以外の個人のトータルダメージ数
        /// </summary>
        public int? PlayerTotalDamage { get; set; }

        /// <summary>
        /// レアかどうか
        /// </summary>
        public bool IsRare { get; set; }

        /// <summary>
        /// ユニゾンボス戦闘後の複数のプレイヤーのダメージ情報
        /// </summary>
        public PlayerDamageViewModel[] BossBattleLatestDamage { get; set; }
    }

    /// <summary>
    /// 全プレイヤーに共通のイベント
    /// </summary>
    public class UsersCollaborationMissionViewModel
    {
        /// <summary>
        /// マスタのID
        /// </summary>
        public int UMissionId { get; set; }

        /// <summary>
        /// ミッションの表示順
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 達成率
        /// </summary>
        public int ProgressPercent { get; set; }

        /// <summary>
        /// 達成しているかどうか
        /// </summary>
        public bool IsComplete { get; set; }

        /// <summary>
        /// ミッション開放日
        /// </summary>
        public DateTime OpenCountableDate { get; set; }

        /// <summary>
        /// ミッション終了日
        /// </summary>
        public DateTime EndCountableDate { get; set; }

        /// <summary>
        /// 報酬受け取りを実行しているかどうか
        /// </summary>
        public bool IsReceived { get; set; }

        /// <summary>
        /// 報酬情報
        /// </summary>
        public ItemViewModel RewardItem { get; set; }

        public class ItemViewModel
        {
            /// <summary>
            /// アイテムID
            /// </summary>
            public int ItemId { get; set; }

            /// <summary>
            /// アイテムタイプ
            /// </summary>
            public ItemType ItemType { get; set; }

            /// <summary>
            /// 個数
            /// </summary>
            public int Quantity { get; set; }
        }

    }

    /// <summary>
    /// すれ違い寺院の情報
    /// </summary>
    public class EventTempleViewModel
    {
        /// <summary>
        /// 必要なMItemのid
        /// </summary>
        public int RequiredMItemId { get; set; }

        /// <summary>
        /// 最大所持数
        /// </summary>
        public int RequiredMItemMaxQuantity { get; set; }

        /// <summary>
        /// 所持数
        /// </summary>
        public int RequiredMItemQuantity { get; set; }

        /// <summary>
        /// クエストIDに対する最大ダメージ
        /// </summary>
        public Dictionary<int, long> QuestMonsterDamage { get; set; }
    }

    /// <summary>
    /// 多討伐周回イベント情報
    /// </summary>
    public class EventRaidViewModel
    {
        /// <summary>
        /// ユーザーの多討伐獲得ポイント
        /// </summary>
        public int CurrentPoints { get; set; }

        /// <summary>
        /// 現在のクエストIDから算出したモンスターのサムネイルシリアル番号
        /// </summary>
        public int ThumbnailSerialNo { get; set; }

        /// <summary>
        /// 撃破数
        /// </summary>
        public int KillCount { get; set; }
    }

    public class PlayerDamageViewModel
    {
        public int MMonsterId { get; set; }

        public int Damage { get; set; }

        public bool IsMyDamage { get; set; }
    }

    /// <summary>
    /// ワールド情報
    /// </summary>
    public class WorldInfoViewModel
    {
        /// <summary>
        /// ワールドID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// ワールドカテゴリ
        /// </summary>
        public Constant.WorldCategories WorldCategory { get; set; }
    }
}
