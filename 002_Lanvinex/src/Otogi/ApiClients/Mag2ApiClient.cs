namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    /// <summary>
    /// GachaLineup
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ScratchGachaViewModel
    {
        [Newtonsoft.Json.JsonProperty("MustScratch", Required = Newtonsoft.Json.Required.Always)]
        public bool MustScratch { get; set; }

        [Newtonsoft.Json.JsonProperty("CanReset", Required = Newtonsoft.Json.Required.Always)]
        public bool CanReset { get; set; }

        [Newtonsoft.Json.JsonProperty("PossibleSquares", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ScratchGachaPossibleSquare> PossibleSquares { get; set; }

        [Newtonsoft.Json.JsonProperty("CurrentRoundSquares", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ScratchGachaSquare> CurrentRoundSquares { get; set; }

        [Newtonsoft.Json.JsonProperty("CardResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CardResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("ScratchButtonResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ScratchButtonResourceUri { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ScratchGachaViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ScratchGachaViewModel>(data);
        }
    }

    /// <summary>
    /// GachaLineupSquare
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ScratchGachaSquare
    {
        /// <summary>
        /// その回での表示順
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        [Newtonsoft.Json.JsonProperty("IsOpened", Required = Newtonsoft.Json.Required.Always)]
        public bool IsOpened { get; set; }

        /// <summary>
        /// IsOpenedがfalseの場合にnull
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsGoal", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsGoal { get; set; }

        [Newtonsoft.Json.JsonProperty("ReceivedPrize", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ScratchGachaPrizeItem ReceivedPrize { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ScratchGachaSquare FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ScratchGachaSquare>(data);
        }
    }

    /// <summary>
    /// GachaLineupSquareView
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ScratchGachaPossibleSquare
    {
        /// <summary>
        /// IsOpenedがfalseの場合にnull
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsGoal", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsGoal { get; set; }

        /// <summary>
        /// IsOpenedがfalseの場合にnull
        /// </summary>
        [Newtonsoft.Json.JsonProperty("PrizeItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ScratchGachaPrizeItem> PrizeItems { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        [Newtonsoft.Json.JsonProperty("IsOpened", Required = Newtonsoft.Json.Required.Always)]
        public bool IsOpened { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ScratchGachaPossibleSquare FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ScratchGachaPossibleSquare>(data);
        }
    }

    /// <summary>
    /// GachaLineupSquarePrize
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ScratchGachaPrizeItem
    {
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public Constant.ItemType ItemType { get; set; }

        [Newtonsoft.Json.JsonProperty("IconResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IconResourceUri { get; set; }

        /// <summary>
        /// その回で選択可能になるラウンド数
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AvailableAtRound", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AvailableAtRound { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ScratchGachaPrizeItem FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ScratchGachaPrizeItem>(data);
        }
    }



    public class PVPInfoViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PVPInfoViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PVPInfoViewModel>(data);
        }
    }

    /// <summary>
    /// Tower
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TowerInfoViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TowerInfoViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TowerInfoViewModel>(data);
        }
    }

    /// <summary>
    /// TowerForm
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TowerViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("CurrentLevel", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentLevel { get; set; }

        [Newtonsoft.Json.JsonProperty("LimitBreakLevel", Required = Newtonsoft.Json.Required.Always)]
        public int LimitBreakLevel { get; set; }

        [Newtonsoft.Json.JsonProperty("LimitBreakStep", Required = Newtonsoft.Json.Required.Always)]
        public int LimitBreakStep { get; set; }

        /// <summary>
        /// プレイヤーが現時点で持っているチケットの総数
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CurrentTickets", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentTickets { get; set; }

        /// <summary>
        /// タワーの各階層に関する情報
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Levels", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TowerLevelViewModel> Levels { get; set; }

        /// <summary>
        /// 獲得したポイント
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ReceivedPoints", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ReceivedPoints { get; set; }

        [Newtonsoft.Json.JsonProperty("CurrentPoints", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentPoints { get; set; }

        /// <summary>
        /// 現在の階層に存在する報酬
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CurrentLevelReward", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RewardViewModel CurrentLevelReward { get; set; }

        [Newtonsoft.Json.JsonProperty("CanFightBoss", Required = Newtonsoft.Json.Required.Always)]
        public bool CanFightBoss { get; set; }

        [Newtonsoft.Json.JsonProperty("RareBossExist", Required = Newtonsoft.Json.Required.Always)]
        public bool RareBossExist { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TowerViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TowerViewModel>(data);
        }
    }

    /// <summary>
    /// TowerFormLevel
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TowerLevelViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>
        /// 階層
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; }

        /// <summary>
        /// MQuestテーブルの主キー
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MQuestId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MQuestId { get; set; }

        /// <summary>
        /// 初回クリア時の報酬
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ClearReward", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RewardInfoViewModel ClearReward { get; set; }

        /// <summary>
        /// 初回報酬受け取り済みかどうか
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsRewardReceived", Required = Newtonsoft.Json.Required.Always)]
        public bool IsRewardReceived { get; set; }

        /// <summary>
        /// この階層の報酬を受け取った時にもらえるポイント数
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ExitTowerPointsQuantity", Required = Newtonsoft.Json.Required.Always)]
        public int ExitTowerPointsQuantity { get; set; }

        [Newtonsoft.Json.JsonProperty("RareMQuestId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RareMQuestId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TowerLevelViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TowerLevelViewModel>(data);
        }
    }

    public class PVPViewModel
    {
        [Newtonsoft.Json.JsonProperty("UPVPUser", Required = Newtonsoft.Json.Required.Always)]
        public UPVPUser UPVPUser { get; set; }

        /// <summary>
        /// ユーザーが現在どのクラスにいるか
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CurrentClassNumber", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentClassNumber { get; set; }

        /// <summary>
        /// 描画すべきクラス
        /// 現在のクラスを含めて、自組織のクラスリーダーの数で割り切れるクラスまでの間を指す。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Classes", Required = Newtonsoft.Json.Required.Always)]
        public System.Collections.Generic.List<PVPClassViewModel> Classes { get; set; }

        /// <summary>
        /// nullなら最終クラスまで到達している。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("NextClassReward", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PVPClassRewardViewModel NextClassReward { get; set; }

        /// <summary>
        /// PVPで対戦するときに消費するポイントの最大値
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DefaultPVPPoints", Required = Newtonsoft.Json.Required.Always)]
        public int DefaultPVPPoints { get; set; }

        /// <summary>
        /// デフォルトで、PVPで敗北した時に減るポイント
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DefaultPVPPointsSpentPerBattle", Required = Newtonsoft.Json.Required.Always)]
        public int DefaultPVPPointsSpentPerBattle { get; set; }

        /// <summary>
        /// PvPの編成で使われているリーダーのID。ユーザーのリーダー設定とは連動しない。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("UserLeaderId", Required = Newtonsoft.Json.Required.Always)]
        public int UserLeaderId { get; set; }

        /// <summary>
        /// PVPの対戦相手になってくれたユーザーのUserテーブルの主キー
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastRivalId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LastRivalId { get; set; }

        /// <summary>
        /// PVPの対戦相手になってくれたユーザーのユーザー名
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastRivalName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LastRivalName { get; set; }

        /// <summary>
        /// クラスリーダーになっていた場合はその番号。クラスリーダーになっていない場合はnull
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastRivalLeaderId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LastRivalLeaderId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PVPViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PVPViewModel>(data);
        }
    }

    /// <summary>
    /// PVPに参加しているユーザーの情報を格納する。
    /// </summary>
    public class UPVPUser
    {
        /// <summary>
        /// 現在所属しているクラス
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MClassId", Required = Newtonsoft.Json.Required.Always)]
        public int MClassId { get; set; }

        [Newtonsoft.Json.JsonProperty("UUserId", Required = Newtonsoft.Json.Required.Always)]
        public int UUserId { get; set; }

        /// <summary>
        /// 現在のクラスに所属してから獲得したトロフィーの数。クラスが変わったらリセットされる。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TrophyCount", Required = Newtonsoft.Json.Required.Always)]
        public int TrophyCount { get; set; }

        /// <summary>
        /// 現在のクラスに所属してから勝利した回数。クラスが変わったらリセットされる。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("VictoryCount", Required = Newtonsoft.Json.Required.Always)]
        public int VictoryCount { get; set; }

        /// <summary>
        /// 現在のPVPPointsの値
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CurrentPVPPoints", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentPVPPoints { get; set; }

        /// <summary>
        /// 最新のPointsの回復日時
        /// </summary>
        [Newtonsoft.Json.JsonProperty("PVPPointsRestoredAt", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime PVPPointsRestoredAt { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UPVPUser FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UPVPUser>(data);
        }
    }

    /// <summary>
    /// PVPで表示すべきクラスの1つを表す。
    /// </summary>
    public class PVPClassViewModel
    {
        /// <summary>
        /// MClassテーブルの主キー
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MClassId", Required = Newtonsoft.Json.Required.Always)]
        public int MClassId { get; set; }

        /// <summary>
        /// クラスを特定するためにユーザー側に見えているクラスの数を示す。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ClassNumber", Required = Newtonsoft.Json.Required.Always)]
        public int ClassNumber { get; set; }

        /// <summary>
        /// MClassの“Name”カラムの値をそのまま返している。またMClassはmultiLanguageになっていない。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ClassName", Required = Newtonsoft.Json.Required.Always)]
        public string ClassName { get; set; }

        /// <summary>
        /// nullじゃない。全てのクラスに報酬が用意されている。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ClassReward", Required = Newtonsoft.Json.Required.Always)]
        public PVPClassRewardViewModel ClassReward { get; set; }

        /// <summary>
        /// プレイヤーがそのクラスの報酬をすでに受け取っているかどうかを返す。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsRewardReceived", Required = Newtonsoft.Json.Required.Always)]
        public bool IsRewardReceived { get; set; }

        /// <summary>
        /// プレイヤーが次のクラスに移動するまでに必要なトロフィーの通算的な数。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("NecessaryTrophyCount", Required = Newtonsoft.Json.Required.Always)]
        public int NecessaryTrophyCount { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PVPClassViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PVPClassViewModel>(data);
        }
    }

    /// <summary>
    /// PVPで表示される報酬データ
    /// </summary>
    public class PVPClassRewardViewModel
    {
        private string itemName;


        /// <summary>
        /// M側の一意のキー
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        /// <summary>
        /// ItemTypeの値によって、ItemIdのキーとなるテーブルが異なる。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        /// <summary>
        /// MItemテーブルまたはMGameMoneyテーブルの“Name”カラムを使用する
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ItemName", Required = Newtonsoft.Json.Required.Always)]
        public string ItemName
        {
            get => itemName;
            set
            {
                // このカラムはmultiLanguageが有効化されているので、Languageに沿ったものだけ返したい。
                try
                {
                    // 多言語の文字列はJSONとしてシリアライズされているため、
                    // パースしてから現在の言語の値を取り出す。
                    Newtonsoft.Json.Linq.JObject multiLanguageDictionary = Newtonsoft.Json.Linq.JObject.Parse(value);
                    itemName = (string)multiLanguageDictionary[Global.Environment.Language];
                }
                catch
                {
                    // multiLanguageじゃなさそうなら
                    itemName = value;
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PVPClassRewardViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PVPClassRewardViewModel>(data);
        }
    }

    /// <summary>
    /// RewardItemInfoView
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RewardInfoViewModel
    {
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RewardInfoViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RewardInfoViewModel>(data);
        }
    }

    /// <summary>
    /// RewardView
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RewardViewModel : RewardInfoViewModel
    {
        [Newtonsoft.Json.JsonProperty("ItemName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemName { get; set; }

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static new RewardViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RewardViewModel>(data);
        }
    }

    /// <summary>
    /// TowerFormRival
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TowerRivalsViewModel
    {
        /// <summary>
        /// ライバルが更新されるまでの時間
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TimeUntilNextRefresh", Required = Newtonsoft.Json.Required.Always)]
        public System.TimeSpan TimeUntilNextRefresh { get; set; }

        /// <summary>
        /// ライバルを倒した時にもらえるポイント
        /// </summary>
        [Newtonsoft.Json.JsonProperty("PointsOnDefeat", Required = Newtonsoft.Json.Required.Always)]
        public int PointsOnDefeat { get; set; }

        /// <summary>
        /// ライバルのリスト
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Rivals", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<RivalViewModel> Rivals { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TowerRivalsViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TowerRivalsViewModel>(data);
        }
    }

    public class PVPRivalsViewModel
    {
        /// <summary>
        /// ライバルが更新されるまでの時間
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TimeUntilNextRefresh", Required = Newtonsoft.Json.Required.Always)]
        public System.TimeSpan TimeUntilNextRefresh { get; set; }

        /// <summary>
        /// ライバルを倒した時にもらえるポイント
        /// </summary>
        [Newtonsoft.Json.JsonProperty("PointsOnDefeat", Required = Newtonsoft.Json.Required.Always)]
        public int PointsOnDefeat { get; set; }

        /// <summary>
        /// ライバルのリスト
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Rivals", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<RivalViewModel> Rivals { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PVPRivalsViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PVPRivalsViewModel>(data);
        }
    }

    /// <summary>
    /// TowerFormRivalEnemy
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RivalViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("UserName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string UserName { get; set; }

        [Newtonsoft.Json.JsonProperty("UserLevel", Required = Newtonsoft.Json.Required.Always)]
        public int UserLevel { get; set; }

        [Newtonsoft.Json.JsonProperty("MonsterId", Required = Newtonsoft.Json.Required.Always)]
        public int MonsterId { get; set; }

        [Newtonsoft.Json.JsonProperty("MonsterName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MonsterName { get; set; }

        [Newtonsoft.Json.JsonProperty("MonsterRarity", Required = Newtonsoft.Json.Required.Always)]
        public Rarity MonsterRarity { get; set; }

        [Newtonsoft.Json.JsonProperty("MonsterLevel", Required = Newtonsoft.Json.Required.Always)]
        public int MonsterLevel { get; set; }

        /// <summary>
        /// このライバルを倒したかどうか
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsDefeated", Required = Newtonsoft.Json.Required.Always)]
        public bool IsDefeated { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RivalViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RivalViewModel>(data);
        }
    }

    /// <summary>
    /// TowerFormStartTowerBattle
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class StartTowerBattleModel
    {
        /// <summary>
        /// UTowerRivalテーブルの主キー
        /// </summary>
        [Newtonsoft.Json.JsonProperty("UTowerRivalId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? UTowerRivalId { get; set; }

        /// <summary>
        /// バトルに使用するパーティ
        /// </summary>
        [Newtonsoft.Json.JsonProperty("UPartyCategoryId", Required = Newtonsoft.Json.Required.Always)]
        public int UPartyCategoryId { get; set; }

        /// <summary>
        /// ボスに挑戦した際に使用したチケットの枚数
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TicketsUsed", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TicketsUsed { get; set; }

        /// <summary>
        /// MQuestテーブルの主キー（通常のクエストの場合は入力、ボスを倒しに行く場合は入力されない）
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MQuestId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MQuestId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static StartTowerBattleModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<StartTowerBattleModel>(data);
        }
    }

    public class StartPVPBattleModel
    {
        [Newtonsoft.Json.JsonProperty("UPVPRivalId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? UPVPRivalId { get; set; }

        [Newtonsoft.Json.JsonProperty("UPartyCategoryId", Required = Newtonsoft.Json.Required.Always)]
        public int UPartyCategoryId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static StartPVPBattleModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<StartPVPBattleModel>(data);
        }
    }

    /// <summary>
    /// ネコスキル用バトル開始処理
    /// </summary>
    public class StartNekoPVPBattleModel
    {
        [Newtonsoft.Json.JsonProperty("RivalUUserId", Required = Newtonsoft.Json.Required.Always)]
        public int RivalUUserId { get; set; }

        [Newtonsoft.Json.JsonProperty("UPartyCategoryId", Required = Newtonsoft.Json.Required.Always)]
        public int UPartyCategoryId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static StartNekoPVPBattleModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<StartNekoPVPBattleModel>(data);
        }
    }

    /// <summary>
    /// TowerFormStartNekoTowerBattle
    /// ネコスキル用タワー挑戦処理
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class StartNekoTowerBattleModel
    {
        [Newtonsoft.Json.JsonProperty("RivalUUserId", Required = Newtonsoft.Json.Required.Always)]
        public int RivalUUserId { get; set; }

        /// <summary>
        /// バトルに使用するパーティ
        /// </summary>
        [Newtonsoft.Json.JsonProperty("UPartyCategoryId", Required = Newtonsoft.Json.Required.Always)]
        public int UPartyCategoryId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static StartNekoTowerBattleModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<StartNekoTowerBattleModel>(data);
        }
    }

    /// <summary>
    /// ワークショップ画面で取得するカウント情報
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WorkshopCountViewModel
    {
        /// <summary>
        /// 未装備の装備品の数（別テーブルの配列に格納しているものを除外した総数）
        /// </summary>
        [Newtonsoft.Json.JsonProperty("UnequippedCount", Required = Newtonsoft.Json.Required.Always)]
        public int UnequippedCount { get; set; }

        /// <summary>
        /// 未装備に入っている装備品のうち、別テーブルの配列に格納されているもの
        /// </summary>
        [Newtonsoft.Json.JsonProperty("PresetCountInUnequipped", Required = Newtonsoft.Json.Required.Always)]
        public int PresetCountInUnequipped { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WorkshopCountViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WorkshopCountViewModel>(data);
        }
    }




}

#pragma warning restore  // Enable all warnings
