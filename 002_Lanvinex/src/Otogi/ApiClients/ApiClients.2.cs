using System_Collections = global::System.Collections;
using System_Linq = global::System.Linq;
using System_Runtime_Serialization = global::System.Runtime.Serialization;
using System_Threading_Tasks = global::System.Threading.Tasks;

namespace Otogi.ApiClients
{
    #pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class VoteDetailEventItemViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="MEventVoteCandidateId", Required=Newtonsoft.Json.Required.Always)]
        public int MEventVoteCandidateId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MMonsterId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MMonsterId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MSpiritId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MSpiritId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Order", Required=Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="TotalVotes", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TotalVotes { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="PrevoisStagesTotalVotes", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PrevoisStagesTotalVotes { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Speech", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Speech { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static VoteDetailEventItemViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<VoteDetailEventItemViewModel>(data);
        }
}

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GemItemShopViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="Id", Required=Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="ItemType", Required=Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="ItemId", Required=Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="GemPrice", Required=Newtonsoft.Json.Required.Always)]
        public int GemPrice { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Num", Required=Newtonsoft.Json.Required.Always)]
        public int Num { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="UItemId", Required=Newtonsoft.Json.Required.Always)]
        public int UItemId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="StockNum", Required=Newtonsoft.Json.Required.Always)]
        public int StockNum { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GemItemShopViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GemItemShopViewModel>(data);
        }
}

    /// <summary>ホーム</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class HomeViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="ActiveBattles", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ActiveBattleViewModel> ActiveBattles { get; set; }

        /// <summary>バナー画像＆リンク</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="Banners", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<HomeBannerViewModel> Banners { get; set; }

        /// <summary>ボタンのカウンタ情報</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="ButtonCounters", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public HomeButtonCountersViewModel ButtonCounters { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="NextMission", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public HomeUMissionViewModel NextMission { get; set; }

        /// <summary>ログイン時のポップアップ</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="LoginPopups", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<LoginPopupViewModel> LoginPopups { get; set; }

        /// <summary>今日受け取ったフレンドポイント</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="ReceivedFriendPoints", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public ReceivedFriendPointsViewModel ReceivedFriendPoints { get; set; }

        /// <summary>プレゼント箱</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="SpecialPresent", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpecialPresentViewModel SpecialPresent { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MarketTimeLeftUntilUpdate", Required=Newtonsoft.Json.Required.Always)]
        public System.TimeSpan MarketTimeLeftUntilUpdate { get; set; }

        /// <summary>スペシャルガチャの残り時間。無い場合はNull</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="SpecialTimeLimitedGachaTimeLeftUntilClose", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.TimeSpan? SpecialTimeLimitedGachaTimeLeftUntilClose { get; set; }

        /// <summary>フレンドがMultiRaid中か</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="IsFriendInRaid", Required=Newtonsoft.Json.Required.Always)]
        public bool IsFriendInRaid { get; set; }

        /// <summary>決済されていない支払いが存在するか</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="HasFinalizablePayments", Required=Newtonsoft.Json.Required.Always)]
        public bool HasFinalizablePayments { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static HomeViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<HomeViewModel>(data);
        }
}

    /// <summary>画像＆リンク</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class HomeBannerViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="HomeBannerPosition", Required=Newtonsoft.Json.Required.Always)]
        public HomeBannerPosition HomeBannerPosition { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Order", Required=Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="ImagePath", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ImagePath { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MovePageId", Required=Newtonsoft.Json.Required.Always)]
        public int MovePageId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MovePageMWorldId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MovePageMWorldId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static HomeBannerViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<HomeBannerViewModel>(data);
        }
}

    /// <summary>ボタンのカウンタ情報</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class HomeButtonCountersViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="MissionsCount", Required=Newtonsoft.Json.Required.Always)]
        public int MissionsCount { get; set; }

        /// <summary>プレゼント受け取りボタンのカウンタ</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="GiftsCount", Required=Newtonsoft.Json.Required.Always)]
        public int GiftsCount { get; set; }

        /// <summary>フレンドリクエストが来ているか</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="HasFriendRequests", Required=Newtonsoft.Json.Required.Always)]
        public bool HasFriendRequests { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="HasCompletedCrafts", Required=Newtonsoft.Json.Required.Always)]
        public bool HasCompletedCrafts { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static HomeButtonCountersViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<HomeButtonCountersViewModel>(data);
        }
}

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class HomeUMissionViewModel
    {
        /// <summary>説明文章</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="Description", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="ItemType", Required=Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="ItemId", Required=Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        /// <summary>数量</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="Quantity", Required=Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        /// <summary>アイテム名</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="ItemName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MovePageId", Required=Newtonsoft.Json.Required.Always)]
        public int MovePageId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MovePageMWorldId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MovePageMWorldId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="CanReceive", Required=Newtonsoft.Json.Required.Always)]
        public bool CanReceive { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static HomeUMissionViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<HomeUMissionViewModel>(data);
        }
}

    /// <summary>ログイン時のポップアップ</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LoginPopupViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="Id", Required=Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="ImagePath", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ImagePath { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Order", Required=Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LoginPopupViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LoginPopupViewModel>(data);
        }
}

    /// <summary>今日受け取ったフレンドポイント</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ReceivedFriendPointsViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="FriendsCount", Required=Newtonsoft.Json.Required.Always)]
        public int FriendsCount { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="TotalMoney", Required=Newtonsoft.Json.Required.Always)]
        public int TotalMoney { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ReceivedFriendPointsViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ReceivedFriendPointsViewModel>(data);
        }
}

    /// <summary>プレゼント箱のアイテム情報</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SpecialPresentViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="ItemType", Required=Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="ItemId", Required=Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Quantity", Required=Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="ReceivedFromMonsterId", Required=Newtonsoft.Json.Required.Always)]
        public int ReceivedFromMonsterId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Phrase", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Phrase { get; set; }

        /// <summary>受取可能アイテム名称。</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="DisplayName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="IsFirstTime", Required=Newtonsoft.Json.Required.Always)]
        public bool IsFirstTime { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SpecialPresentViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SpecialPresentViewModel>(data);
        }
}

    /// <summary>図鑑のビューモデル</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class JournalViewModelOfMWeapon
    {
        /// <summary>所有しているか</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="IsOwned", Required=Newtonsoft.Json.Required.Always)]
        public bool IsOwned { get; set; }

        /// <summary>対象のMasterDataId</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="MasterDataId", Required=Newtonsoft.Json.Required.Always)]
        public int MasterDataId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static JournalViewModelOfMWeapon FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<JournalViewModelOfMWeapon>(data);
        }
}

    /// <summary>図鑑のビューモデル</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class JournalViewModelOfMAccessory
    {
        /// <summary>所有しているか</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="IsOwned", Required=Newtonsoft.Json.Required.Always)]
        public bool IsOwned { get; set; }

        /// <summary>対象のMasterDataId</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="MasterDataId", Required=Newtonsoft.Json.Required.Always)]
        public int MasterDataId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static JournalViewModelOfMAccessory FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<JournalViewModelOfMAccessory>(data);
        }
}

    /// <summary>アダルトシーンの管理情報</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MonsterAdultSceneViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="RootMMonsterId", Required=Newtonsoft.Json.Required.Always)]
        public int RootMMonsterId { get; set; }

        /// <summary>イベント未確認かどうか</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="StillNotView", Required=Newtonsoft.Json.Required.Always)]
        public bool StillNotView { get; set; }

        /// <summary>最終確認したステップ</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="LastMMonsterId", Required=Newtonsoft.Json.Required.Always)]
        public int LastMMonsterId { get; set; }

        /// <summary>お気に入り登録しているか</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="IsFavorite", Required=Newtonsoft.Json.Required.Always)]
        public bool IsFavorite { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MonsterAdultSceneViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MonsterAdultSceneViewModel>(data);
        }
}

    /// <summary>アダルトシーンの管理情報</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SpiritAdultSceneInfo
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="RootMSpiritId", Required=Newtonsoft.Json.Required.Always)]
        public int RootMSpiritId { get; set; }

        /// <summary>イベント未確認かどうか</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="StillNotView", Required=Newtonsoft.Json.Required.Always)]
        public bool StillNotView { get; set; }

        /// <summary>最終確認したステップ</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="LastMSpiritId", Required=Newtonsoft.Json.Required.Always)]
        public int LastMSpiritId { get; set; }

        /// <summary>お気に入り登録しているか</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="IsFavorite", Required=Newtonsoft.Json.Required.Always)]
        public bool IsFavorite { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SpiritAdultSceneInfo FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SpiritAdultSceneInfo>(data);
        }
}

    /// <summary>アダルトエピソード選択画面の情報モデル</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MAdultEpisodeSelectViewModel
    {
        /// <summary>選択肢id</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="Id", Required=Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MSceneId", Required=Newtonsoft.Json.Required.Always)]
        public int MSceneId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MAdultId", Required=Newtonsoft.Json.Required.Always)]
        public int MAdultId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MMonsterId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MMonsterId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MSpiritId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MSpiritId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Title", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Description", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>鑑賞可能か</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="IsViewable", Required=Newtonsoft.Json.Required.Always)]
        public bool IsViewable { get; set; }

        /// <summary>鑑賞済みか</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="IsViewed", Required=Newtonsoft.Json.Required.Always)]
        public bool IsViewed { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="ItemType1", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public ItemType? ItemType1 { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MGiftItemId1", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MGiftItemId1 { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Num1", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Num1 { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="ItemType2", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public ItemType? ItemType2 { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MGiftItemId2", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MGiftItemId2 { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Num2", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Num2 { get; set; }

        /// <summary>バイノーラルか否か</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName="IsBinaural", Required=Newtonsoft.Json.Required.Always)]
        public bool IsBinaural { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MAdultEpisodeSelectViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MAdultEpisodeSelectViewModel>(data);
        }
}

    /// <summary>アダルトエピソード：プレゼント完了時のモデル</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MSceneAdultFlowSendGiftResultViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="Name", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Num", Required=Newtonsoft.Json.Required.Always)]
        public int Num { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MSceneAdultFlowSendGiftResultViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MSceneAdultFlowSendGiftResultViewModel>(data);
        }
}

    /// <summary>アダルトエピソードのシリーズモデル</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MAdultViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="Id", Required=Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Description", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="MAdultDetails", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<MAdultDetailViewModel> MAdultDetails { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MAdultViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MAdultViewModel>(data);
        }
}

    /// <summary>アダルトのシーン・セリフとディレクションの定義</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MAdultDetailViewModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="Order", Required=Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Name", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Serif", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Serif { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Motion", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Motion { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Voice", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Voice { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="StillPath", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string StillPath { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="BGM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BGM { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="CharaAnimation", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CharaAnimation { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="SE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SE { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName="Effect", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Effect { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MAdultDetailViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MAdultDetailViewModel>(data);
        }
}
}

#pragma warning restore  // Enable all warnings
