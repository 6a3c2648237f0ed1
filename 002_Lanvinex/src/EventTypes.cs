public partial class Constant
{
    /// <summary>
    /// イベントのタイプ
    /// </summary>
    public enum EventTypes
    {
        /// <summary>
        /// 通常イベント: メインクエスト
        /// </summary>
        Normal = 0,

        /// <summary>
        /// デイリー: 期間限定クエスト
        /// </summary>
        Daily = 1,

        /// <summary>
        /// 期間限定: 汎用機能
        /// </summary>
        TimeLimited = 2,

        /// <summary>
        /// 交換型イベント: 期間のないイベント
        /// </summary>
        ExchangeEvent = 3,

        //報酬受け取りイベント
        RewardEvent = 4,
        //連戦メダルイベント
        MedalExchangeEvent = 5,
        //お題クエストイベント
        UnisonBossEvent = 6,
        //タワーイベント
        Tower = 7,
        //討伐戦イベント
        Raid = 8,
        //禊ぎの試練イベント
        Temple = 9,
        //天魔大戦イベント
        TenBattle = 10,
        // 名前は001のイベント画面が使うもの (既存に相当するものがない)
        Collection,
        EventBattleTower,
        Fincarnation,
        RaidAccumulate,
        RaidBossEvent,
        RaidProgress,
        Top30Ranking,
    }
}
