
namespace Otogi.ApiClients
{
    #pragma warning disable 8073

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CollaborationViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartnerTitleName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PartnerTitleName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("SceneBackgroundPath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SceneBackgroundPath { get; set; }
        
        [Newtonsoft.Json.JsonProperty("LandingPageBackgroundPath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LandingPageBackgroundPath { get; set; }
        
        [Newtonsoft.Json.JsonProperty("OtogiImagePath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OtogiImagePath { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartnerImagePath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PartnerImagePath { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RedirectButtonImagePath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RedirectButtonImagePath { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartnerGameUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PartnerGameUrl { get; set; }
        
        [Newtonsoft.Json.JsonProperty("OtogiExplanationButtonImagePath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OtogiExplanationButtonImagePath { get; set; }
        
        [Newtonsoft.Json.JsonProperty("OtogiExplanationImagePath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<string> OtogiExplanationImagePath { get; set; }
        
        [Newtonsoft.Json.JsonProperty("OtogiBanners", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<CollaborationBannerViewModel> OtogiBanners { get; set; }
        
        [Newtonsoft.Json.JsonProperty("OtogiMissions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<CollaborationMissionViewModel> OtogiMissions { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartnerMissions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<CollaborationMissionViewModel> PartnerMissions { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PartnerNotesText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PartnerNotesText { get; set; }
        
        [Newtonsoft.Json.JsonProperty("StartDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime StartDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime EndDate { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static CollaborationViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CollaborationViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CollaborationBannerViewModel
    {
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ImagePath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ImagePath { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MovePageId", Required = Newtonsoft.Json.Required.Always)]
        public int MovePageId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MovePageMWorldId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MovePageMWorldId { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static CollaborationBannerViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CollaborationBannerViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CollaborationMissionViewModel
    {
        [Newtonsoft.Json.JsonProperty("IsPartnerMission", Required = Newtonsoft.Json.Required.Always)]
        public bool IsPartnerMission { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsComplete", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsComplete { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Rewards", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<CollaborationMissionRewardViewModel> Rewards { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static CollaborationMissionViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CollaborationMissionViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CollaborationMissionRewardViewModel
    {
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ItemType? ItemType { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemImagePath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemImagePath { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemName { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static CollaborationMissionRewardViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CollaborationMissionRewardViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EnvironmentConfigurationViewModel
    {
        [Newtonsoft.Json.JsonProperty("BackendUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BackendUrl { get; set; }
        
        [Newtonsoft.Json.JsonProperty("AssetUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AssetUrl { get; set; }
        
        [Newtonsoft.Json.JsonProperty("StaticContentUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string StaticContentUrl { get; set; }
        
        [Newtonsoft.Json.JsonProperty("SignalrEndpointUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SignalrEndpointUrl { get; set; }
        
        [Newtonsoft.Json.JsonProperty("WebsocketUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WebsocketUrl { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MasterDataUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MasterDataUrl { get; set; }
        
        [Newtonsoft.Json.JsonProperty("DebugMode", Required = Newtonsoft.Json.Required.Always)]
        public bool DebugMode { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Maintenance", Required = Newtonsoft.Json.Required.Always)]
        public bool Maintenance { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MaintenanceApiUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MaintenanceApiUrl { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Language", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Language { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static EnvironmentConfigurationViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EnvironmentConfigurationViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GameConfigurationViewModel
    {
        [Newtonsoft.Json.JsonProperty("MaxPossession", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Possession MaxPossession { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static GameConfigurationViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GameConfigurationViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class Possession
    {
        [Newtonsoft.Json.JsonProperty("Monster", Required = Newtonsoft.Json.Required.Always)]
        public int Monster { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Equipment", Required = Newtonsoft.Json.Required.Always)]
        public int Equipment { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Skill", Required = Newtonsoft.Json.Required.Always)]
        public int Skill { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Spirit", Required = Newtonsoft.Json.Required.Always)]
        public int Spirit { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Reserve", Required = Newtonsoft.Json.Required.Always)]
        public int Reserve { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static Possession FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Possession>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EndpointConfigurationViewModel
    {
        [Newtonsoft.Json.JsonProperty("BackendUrls", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<string> BackendUrls { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BackendWeights", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> BackendWeights { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static EndpointConfigurationViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EndpointConfigurationViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TorvatraAuthResponse
    {
        [Newtonsoft.Json.JsonProperty("auth", Required = Newtonsoft.Json.Required.Always)]
        public bool Auth { get; set; }
        
        [Newtonsoft.Json.JsonProperty("hash", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Hash { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static TorvatraAuthResponse FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TorvatraAuthResponse>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EventViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("EventType", Required = Newtonsoft.Json.Required.Always)]
        public EventTypes EventType { get; set; }
        
        [Newtonsoft.Json.JsonProperty("StartDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime StartDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime EndDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ExchangeEndDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? ExchangeEndDate { get; set; }
        
        [Newtonsoft.Json.JsonProperty("DayOfWeek", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DayOfWeek? DayOfWeek { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ShowLandingPage", Required = Newtonsoft.Json.Required.Always)]
        public bool ShowLandingPage { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BannerResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BannerResourceUri { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BackgroundMusicUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BackgroundMusicUri { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Currency", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> Currency { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Worlds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<WorldInfoViewModel> Worlds { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }
        
        [Newtonsoft.Json.JsonProperty("DisplaySpines", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> DisplaySpines { get; set; }
        
        [Newtonsoft.Json.JsonProperty("CurrentQuestName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CurrentQuestName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("EventMission", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EventMissionViewModel EventMission { get; set; }
        
        [Newtonsoft.Json.JsonProperty("UnisonBoss", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EventUnisonBossViewModel UnisonBoss { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Raid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EventRaidViewModel Raid { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MGachaIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> MGachaIds { get; set; }
        
        [Newtonsoft.Json.JsonProperty("UserRaid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RaidDetailsViewModel UserRaid { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MiniGame", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MiniGameDetailsViewModel MiniGame { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Temple", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EventTempleViewModel Temple { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Stadium", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public StadiumViewModel Stadium { get; set; }
        
        [Newtonsoft.Json.JsonProperty("HasUsersCollaborationMissions", Required = Newtonsoft.Json.Required.Always)]
        public bool HasUsersCollaborationMissions { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PointsMItemId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PointsMItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PointsQuantity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PointsQuantity { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsFirstVisit", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFirstVisit { get; set; }
        
        [Newtonsoft.Json.JsonProperty("FirstVisitGifts", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<EventGiftViewModel> FirstVisitGifts { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static EventViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EventViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WorldInfoViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WorldCategory", Required = Newtonsoft.Json.Required.Always)]
        public Constant.WorldCategories WorldCategory { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static WorldInfoViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WorldInfoViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EventMissionViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MissionQuestName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MissionQuestName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MissionName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MissionName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsCompleted", Required = Newtonsoft.Json.Required.Always)]
        public bool IsCompleted { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsReceived", Required = Newtonsoft.Json.Required.Always)]
        public bool IsReceived { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EventsToGoal", Required = Newtonsoft.Json.Required.Always)]
        public int EventsToGoal { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EventsCount", Required = Newtonsoft.Json.Required.Always)]
        public int EventsCount { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EventType", Required = Newtonsoft.Json.Required.Always)]
        public Events EventType { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static EventMissionViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EventMissionViewModel>(data);
        }
    }

    #pragma warning restore 8073
}
