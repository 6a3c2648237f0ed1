/// <summary>
/// 戦闘シーンで利用するデータを管理するクラス
/// </summary>
public class GameDataManager
{
    /// <summary>
    /// 戦闘モードの指定
    /// </summary>
    public enum GameMode
    {
        /// <summary>
        /// Before is the zero value, so a new GameDataManager reports Before until Mode is set.
        /// </summary>
        Before, //戦闘前画面
        After,  //戦闘後画面
        Battle, //戦闘中画面
        End,    //ゲーム終了
    }

    /// <summary>
    /// 戦闘データ取得の指定
    /// </summary>
    public enum GameType
    {
        /// <summary>
        /// Map is the zero value, so Type reads Map until it is set.
        /// </summary>
        Map,            //マップからの戦闘
        WorldMap,       //ワールドマップの戦闘
        Episode,        //エピソードの戦闘
        EventMap,       //イベント戦闘
        Unison,         //ユニゾン戦闘
        Tower,          //タワー戦闘
        Academy,        //禊ぎの試練
        RewardEvent,    //報酬受け取りイベント
        Raid,           //レイド戦
        Temple,         //宝物庫
        TenBattle,      //天魔大戦
        PVP,            //ネット対戦
    }

    /// <summary>
    /// マップデータ
    /// </summary>
    public struct MapData
    {
        /// <summary>
        /// MapData is a struct, so SetMapData stores a copy and later edits to the caller's value
        /// do not reach Map. worldID is nullable and is null in a default MapData, not 0.
        /// </summary>
        public int? worldID;        //ワールドマップの戦闘ID
        public int normalWorldID;   //現在選択されているワールドマップのID(普通の難易度)
        public int hardWorldID;     //現在選択されているワールドマップのID(地獄の難易度)
        public bool isLandingPage;  //現在ワールドマップにいるか
        public Constant.WorldCategories category;   //ワールドマップのカテゴリー
        public Constant.EventTypes eventType;       //イベントのタイプ
        public int towerId;                         //タワーで使用するID
        public bool showKeyQuest;                   //メインクエストボタン表示フラグ
        public bool showWeekQuest;                  //期間限定クエストボタン表示フラグ
        public string BackgroundMusicNormal;
        public string BackgroundMusicHard;
    }

    /// <summary>
    /// マップのデータ
    /// </summary>
    public MapData Map;

    /// <summary>
    /// ワールドマップのID
    /// </summary>
    public int? WorldId { get; set; }

    /// <summary>
    /// GameDataを取得するタイプ
    /// </summary>
    public GameType Type { get; set; }

    /// <summary>
    /// シーンをまたぐ時に何をするか
    /// </summary>
    public GameMode Mode { get; set; }

    /// <summary>
    /// マップデータを登録する
    /// </summary>
    /// <param name="map">クエストに進むために必要なデータ</param>
    public void SetMapData(MapData map) => Map = map;
}
