
namespace Otogi.ApiClients {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EventUnisonBossViewModel {
        [Newtonsoft.Json.JsonProperty("MaxHp", Required = Newtonsoft.Json.Required.Always)]
        public int MaxHp { get; set; }
        
        [Newtonsoft.Json.JsonProperty("CurrentHp", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentHp { get; set; }
        
        [Newtonsoft.Json.JsonProperty("TimeLeft", Required = Newtonsoft.Json.Required.Always)]
        public System.TimeSpan TimeLeft { get; set; }
        
        [Newtonsoft.Json.JsonProperty("LatestDamage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LatestDamage { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ReceivedPoints", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ReceivedPoints { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsCritical", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsCritical { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsRetreated", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsRetreated { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartyMaxSize", Required = Newtonsoft.Json.Required.Always)]
        public int PartyMaxSize { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartyCurrentSize", Required = Newtonsoft.Json.Required.Always)]
        public int PartyCurrentSize { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartyId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PartyId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("CurrentPoints", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentPoints { get; set; }
        
        [Newtonsoft.Json.JsonProperty("SerialNumber", Required = Newtonsoft.Json.Required.Always)]
        public int SerialNumber { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsRare", Required = Newtonsoft.Json.Required.Always)]
        public bool IsRare { get; set; }
        
        [Newtonsoft.Json.JsonProperty("LatestActualDamage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LatestActualDamage { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PlayerTotalDamage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PlayerTotalDamage { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BossBattleLatestDamage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<PlayerDamageViewModel> BossBattleLatestDamage { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EventUnisonBossViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EventUnisonBossViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class PlayerDamageViewModel {
        [Newtonsoft.Json.JsonProperty("MMonsterId", Required = Newtonsoft.Json.Required.Always)]
        public int MMonsterId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Damage", Required = Newtonsoft.Json.Required.Always)]
        public int Damage { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsMyDamage", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMyDamage { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PlayerDamageViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PlayerDamageViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EventRaidViewModel {
        [Newtonsoft.Json.JsonProperty("CurrentPoints", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentPoints { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ThumbnailSerialNo", Required = Newtonsoft.Json.Required.Always)]
        public int ThumbnailSerialNo { get; set; }
        
        [Newtonsoft.Json.JsonProperty("KillCount", Required = Newtonsoft.Json.Required.Always)]
        public int KillCount { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EventRaidViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EventRaidViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RaidDetailsViewModel {
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonProperty("CanParticipate", Required = Newtonsoft.Json.Required.Always)]
        public bool CanParticipate { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ThumbnailMonsterId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ThumbnailMonsterId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ThumbnailMonsterAttribute", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Constant.Attribute? ThumbnailMonsterAttribute { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Difficulty", Required = Newtonsoft.Json.Required.Always)]
        public int Difficulty { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MaxHp", Required = Newtonsoft.Json.Required.Always)]
        public long MaxHp { get; set; }
        
        [Newtonsoft.Json.JsonProperty("CurrentHp", Required = Newtonsoft.Json.Required.Always)]
        public long CurrentHp { get; set; }
        
        [Newtonsoft.Json.JsonProperty("TimeLeft", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.TimeSpan? TimeLeft { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartyMaxSize", Required = Newtonsoft.Json.Required.Always)]
        public int PartyMaxSize { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartyCurrentSize", Required = Newtonsoft.Json.Required.Always)]
        public int PartyCurrentSize { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Always)]
        public RaidStatuses Status { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsMyRaid", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMyRaid { get; set; }
        
        [Newtonsoft.Json.JsonProperty("StartUserName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string StartUserName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BpCost", Required = Newtonsoft.Json.Required.Always)]
        public int BpCost { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BattleId", Required = Newtonsoft.Json.Required.Always)]
        public int BattleId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("GameVersion", Required = Newtonsoft.Json.Required.Always)]
        public Constant.GameVersion GameVersion { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ThumbnailMonsterCustomAttributeResourceName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ThumbnailMonsterCustomAttributeResourceName { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RaidDetailsViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RaidDetailsViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MiniGameDetailsViewModel {
        [Newtonsoft.Json.JsonProperty("HanasakaWanWan", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public HanasakaWanWanDetailsViewModel HanasakaWanWan { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MiniGameDetailsViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MiniGameDetailsViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class HanasakaWanWanDetailsViewModel {
        [Newtonsoft.Json.JsonProperty("KobanCount", Required = Newtonsoft.Json.Required.Always)]
        public int KobanCount { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BatteryMItemId", Required = Newtonsoft.Json.Required.Always)]
        public int BatteryMItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BatteryCount", Required = Newtonsoft.Json.Required.Always)]
        public int BatteryCount { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static HanasakaWanWanDetailsViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<HanasakaWanWanDetailsViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EventTempleViewModel {
        [Newtonsoft.Json.JsonProperty("RequiredMItemId", Required = Newtonsoft.Json.Required.Always)]
        public int RequiredMItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RequiredMItemMaxQuantity", Required = Newtonsoft.Json.Required.Always)]
        public int RequiredMItemMaxQuantity { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RequiredMItemQuantity", Required = Newtonsoft.Json.Required.Always)]
        public int RequiredMItemQuantity { get; set; }
        
        [Newtonsoft.Json.JsonProperty("QuestMonsterDamage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.Dictionary<string, long> QuestMonsterDamage { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EventTempleViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EventTempleViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EventGiftViewModel {
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EventGiftViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EventGiftViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EventExchangeViewModel {
        [Newtonsoft.Json.JsonProperty("Items", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<EventExchangeItemViewModel> Items { get; set; }
        
        [Newtonsoft.Json.JsonProperty("FilterGroups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<EventExchangeFilterGroupViewModel> FilterGroups { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EventExchangeViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EventExchangeViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EventExchangeFilterGroupViewModel {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BannerResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BannerResourceUri { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EventExchangeFilterGroupViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EventExchangeFilterGroupViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EventExchangeItemViewModel {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Price", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ItemPrice> Price { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Limit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Limit { get; set; }
        
        [Newtonsoft.Json.JsonProperty("DailyLimit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DailyLimit { get; set; }
        
        [Newtonsoft.Json.JsonProperty("WeeklyLimit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? WeeklyLimit { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MonthlyLimit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MonthlyLimit { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }
        
        [Newtonsoft.Json.JsonProperty("FilterGroups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<FilterGroup> FilterGroups { get; set; }
        
        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? EndDate { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EventExchangeItemViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EventExchangeItemViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ItemPrice {
        [Newtonsoft.Json.JsonProperty("MItemId", Required = Newtonsoft.Json.Required.Always)]
        public int MItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Price", Required = Newtonsoft.Json.Required.Always)]
        public int Price { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ItemPrice FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ItemPrice>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class FilterGroup {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Order { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static FilterGroup FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FilterGroup>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ItemExchangeResultViewModel {
        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ItemExchangeResultViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ItemExchangeResultViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class FriendRaidViewModel {
        [Newtonsoft.Json.JsonProperty("URaidId", Required = Newtonsoft.Json.Required.Always)]
        public int URaidId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MQuestId", Required = Newtonsoft.Json.Required.Always)]
        public int MQuestId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MaxHp", Required = Newtonsoft.Json.Required.Always)]
        public long MaxHp { get; set; }
        
        [Newtonsoft.Json.JsonProperty("CurrentHp", Required = Newtonsoft.Json.Required.Always)]
        public long CurrentHp { get; set; }
        
        [Newtonsoft.Json.JsonProperty("TimeLeft", Required = Newtonsoft.Json.Required.Always)]
        public System.TimeSpan TimeLeft { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartyMaxSize", Required = Newtonsoft.Json.Required.Always)]
        public int PartyMaxSize { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartyCurrentSize", Required = Newtonsoft.Json.Required.Always)]
        public int PartyCurrentSize { get; set; }
        
        [Newtonsoft.Json.JsonProperty("StartUserName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string StartUserName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("OtherUsers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<string> OtherUsers { get; set; }
        
        [Newtonsoft.Json.JsonProperty("LocationId", Required = Newtonsoft.Json.Required.Always)]
        public int LocationId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("QuestName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QuestName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BpCost", Required = Newtonsoft.Json.Required.Always)]
        public int BpCost { get; set; }
        
        [Newtonsoft.Json.JsonProperty("CanParticipate", Required = Newtonsoft.Json.Required.Always)]
        public bool CanParticipate { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ThumbnailMonsterId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ThumbnailMonsterId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ThumbnailMonsterAttribute", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Constant.Attribute? ThumbnailMonsterAttribute { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Difficulty", Required = Newtonsoft.Json.Required.Always)]
        public int Difficulty { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ThumbnailMonsterCustomAttributeResourceName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ThumbnailMonsterCustomAttributeResourceName { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static FriendRaidViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FriendRaidViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class VoteInfoViewModel {
        [Newtonsoft.Json.JsonProperty("ticketCount", Required = Newtonsoft.Json.Required.Always)]
        public int TicketCount { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static VoteInfoViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<VoteInfoViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class VoteDetailEventViewModel {
        [Newtonsoft.Json.JsonProperty("ScheduleState", Required = Newtonsoft.Json.Required.Always)]
        public VoteScheduleStates ScheduleState { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Items", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<VoteDetailEventItemViewModel> Items { get; set; }
        
        [Newtonsoft.Json.JsonProperty("AnnounceDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? AnnounceDate { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static VoteDetailEventViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<VoteDetailEventViewModel>(data);
        }
    }
}
