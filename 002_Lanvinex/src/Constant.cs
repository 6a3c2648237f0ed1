/// <summary>
/// 定数定義クラス
/// </summary>
public partial class Constant
{
    #region 共通定義
    /// <summary>
    /// ユーザー種別Adult
    /// </summary>
    public const string USER_TYPE_ADULT = "R18";

    /// <summary>
    /// ユーザー種別Normal
    /// </summary>
    public const string USER_TYPE_NORMAL = "Normal";

    #endregion

    #region リーダースキルスロット定義
    /// <summary>
    /// Slot 0 holds the leader's native skill, and the sub-skill slots follow as 1 to 3, so there
    /// are four slots in all.
    /// </summary>
    public const int NATIVE_SKILL_SLOT_NO = 0;

    public const int SUB_SKILL1_SLOT_NO = 1;
    public const int SUB_SKILL2_SLOT_NO = 2;
    public const int SUB_SKILL3_SLOT_NO = 3;
    #endregion

    #region AP関連定数定義
    /// <summary>
    /// スタミナが回復するまでの時間
    /// </summary>
    public const int STAMINA_CURE_TIME = 600;
    #endregion

    #region クエスト系定数定義
    /// <summary>
    /// Enemy types are lowercase strings, so a value such as "Boss" would not equal
    /// QUEST_ENEMY_TYPE_BOSS when compared with ==.
    /// </summary>
    public const string QUEST_ENEMY_TYPE_NORMAL = "normal";
    public const string QUEST_ENEMY_TYPE_BOSS = "boss";
    #endregion

    #region ガチャ系定数定義

    /// <summary>
    /// Values are powers of two so options can be combined and tested bitwise; AlwaysShowButton is
    /// bit 0, value 1.
    /// </summary>
    public enum GachaDetailsFlags
    {
        /// <summary>
        /// None (0) means no option bit is set.
        /// </summary>
        None = 0,
        /// <summary>
        /// 常時プレイボタンを表示
        /// </summary>
        AlwaysShowButton = 1 << 0,
    }
    #endregion

    #region 編成画面に表示可能なキャラ数
    /// <summary>
    /// パーティの人数
    /// </summary>
    public const int MAX_DECK_NUM = 6;
    /// <summary>
    /// メインメンバーの人数
    /// </summary>
    public const int MAX_MAIN_POSITION_NUM = 5;
    /// <summary>
    /// サブメンバーの人数
    /// </summary>
    public const int MAX_SUB_POSITION_NUM = 2;
    #endregion

    #region スキル最大レベル
    /// <summary>
    /// Upper limit of a skill level.
    /// </summary>
    public const int MAX_SKILL_LEVEL = 5;
    #endregion

    #region 黒市場IDを別途定義
    /// <summary>
    /// Fixed black market ID (3), kept here as its own constant.
    /// </summary>
    public const int CURRENT_BLACK_MARKET_ID = 3;
    #endregion

    /// <summary>
    ///   <para>宝物庫報酬が通常宝物庫_ターン制の定数</para>
    /// </summary>
    public const int TEMPLE_NORMAL_TURN_LOCATION_ID = 2100101;
    /// <summary>
    ///   <para>宝物庫報酬が通常宝物庫_タイムアタック制の定数</para>
    /// </summary>
    public const int TEMPLE_NORMAL_TIMELIMIT_LOCATION_ID = 2100102;
    /// <summary>
    ///   <para>宝物庫報酬が天使宝物庫_タイムアタック制の定数</para>
    /// </summary>
    public const int TEMPLE_ANGEL_TIMELIMIT_LOCATION_ID = 2100103;

    /// <summary>
    /// CG閲覧演出非表示一覧
    /// </summary>
    public static readonly int[] NO_ERO_STILL_IDS = new int[]
    {
        280301,
        280302,
        280311,
        280312,
        280321,
        280322,
        280331,
        280332,
        280341,
        280342,
    };
}
