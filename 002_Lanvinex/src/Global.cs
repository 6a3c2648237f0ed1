/*
 * Holds static references to managers and session values so any code can reach them without
 * passing them around. Most references are filled by static initializers, either from a
 * singleton's Instance or from a new object, and these run in declaration order when Global is
 * first used. SetAudio and SetNowLoading reload two references from the singleton accessor later.
 * IsAprilFool derives a flag from the server clock.
 */
using System;
using Albevio;
using UnityEngine;
using Otogi;

/// <summary>
/// グローバル参照
/// </summary>
public static class Global
{
    /// <summary>エフェクトマネージャー </summary>
    public static EffectManager EffectMng { get; private set; }
    /// <summary>リソースマネージャー </summary>
    public static ResourceManager ResourceMng = new ResourceManager();
    /// <summary>バトルマネージャー </summary>
    public static BattleManager BattleMng = BattleManager.Instance;
    /// <summary>サウンドマネージャー </summary>
    public static AudioManager AudioMng = SingletonMonoBehaviour<AudioManager>.Instance;
    /// <summary>データマネージャー </summary>
    public static DataManager DataMng = DataManager.Instance;
    /// <summary>ユーザーマネージャー </summary>
    public static UserManager UserMng = new UserManager();
    /// <summary>ゲームデータマネージャー </summary>
    public static GameDataManager GameData = new GameDataManager();
    public static ButtonManager ButtonMng = ButtonManager.Instance;
    public static DOTweenManager TwnMng = DOTweenManager.Instance;
    /// <summary>環境情報管理</summary>
    public static EnvironmentManager Environment = EnvironmentManager.Instance;
    public static TextManager TxtMng = new TextManager();
    public static OtogiAssetBundleManager AssetBundleMng = SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance;
    public static EventManager EventMng = EventManager.Instance;
    public static GemShopManager GemShopManager = new GemShopManager();
    public static PopManager PopMng = PopManager.Instance;
    public static QuestManager QuestMng = QuestManager.Instance;
    /// <summary>
    /// One shared GlobalUI, so the UUser gem values and the update actions are seen by every caller
    /// alike.
    /// </summary>
    public static GlobalUI gUI = new GlobalUI();
    public static SceneSetupManager SceneSetup = new SceneSetupManager();
    /// <summary> 起源バージョン </summary>
    public static int OriginClientVersion { get; internal set; }
    /// <summary> ログイン日 </summary>
    public static int LoginDay { get; internal set; }
    /// <summary>クライアント用ユーザーID</summary>
	public static int UserID = 0;
    /// <summary>ユーザーネーム</summary>
    public static string UserName { get; set; }
    public static bool IsReplayBattle { get; internal set; }

    /// <summary>ローディングオブジェクト</summary>
    public static NowLoadingManager NowLoading;
    public static bool IsAprilFoolFirstLogin { get; set; }

    /// <summary>
    /// 四月馬鹿期間かフラグを返す エイプリルフール用の条件分岐用
    /// </summary>
    /// <param name="type">0=4/1はテロップ無し 1=4/1〜4/10は有り</param>
    public static bool IsAprilFool(int type)
    {
        // The checks below compare only the Date part, so the time of day on the server does not
        // matter.
        DateTime serverDate = GlobalDataManager.Instance.GetServerTime();
        var isAprilFool = false;
        // Type 0 matches one exact day. Type 1 matches a ten-day range with both ends included.
        // Any other type falls through and returns false.
        if (type == 0)
        {
            if (serverDate.Date == new DateTime(2020, 4, 1))
            {
                isAprilFool = true;
            }
        }
        else if (type == 1)
        {
            if (serverDate.Date >= new DateTime(2020, 4, 1)
            && serverDate.Date <= new DateTime(2020, 4, 10))
            {
                isAprilFool = true;
            }
        }

        return isAprilFool;
    }

    /// <summary>
    /// Commonプロジェクトのため、AudioManager初期化
    /// </summary>
    internal static void SetAudio()
    {
        // Rereads the singleton so AudioMng points to the current instance, not the one captured
        // when Global was first initialized.
        Global.AudioMng = SingletonMonoBehaviour<AudioManager>.Instance;
    }

    /// <summary>
    /// Commonプロジェクトのため、NowLoadingManager初期化
    /// </summary>
    internal static void SetNowLoading()
    {
        // NowLoading has no initializer, so it stays null until this runs.
        NowLoading = SingletonMonoBehaviour<NowLoadingManager>.Instance;
    }
}
