namespace Otogi.ApiClients
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GachaListViewModel
    {
        [Newtonsoft.Json.JsonProperty("AvailableGachas", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<AvailableGachaViewModel> AvailableGachas { get; set; }

        [Newtonsoft.Json.JsonProperty("AvailableSugoroku", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<AvailableSugorokuViewModel> AvailableSugoroku { get; set; }

        [Newtonsoft.Json.JsonProperty("AvailableItemPacks", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<AvailableGachaViewModel> AvailableItemPacks { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GachaListViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GachaListViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AvailableGachaViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        [Newtonsoft.Json.JsonProperty("BannerResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BannerResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("MasterBadges", Required = Newtonsoft.Json.Required.Always)]
        public GachaBadge MasterBadges { get; set; }

        [Newtonsoft.Json.JsonProperty("Badges", Required = Newtonsoft.Json.Required.Always)]
        public GachaBadge Badges { get; set; }

        [Newtonsoft.Json.JsonProperty("Tabs", Required = Newtonsoft.Json.Required.Always)]
        public GachaTabs Tabs { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static AvailableGachaViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AvailableGachaViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AvailableSugorokuViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        [Newtonsoft.Json.JsonProperty("BannerResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BannerResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("Badges", Required = Newtonsoft.Json.Required.Always)]
        public GachaBadge Badges { get; set; }

        [Newtonsoft.Json.JsonProperty("Tabs", Required = Newtonsoft.Json.Required.Always)]
        public GachaTabs Tabs { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static AvailableSugorokuViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AvailableSugorokuViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GachaInfoViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("BannerResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BannerResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("DescriptionButtonResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DescriptionButtonResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("DescriptionContentResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DescriptionContentResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("BadgeResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BadgeResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("Type", Required = Newtonsoft.Json.Required.Always)]
        public Constant.GachaTypes Type { get; set; }

        [Newtonsoft.Json.JsonProperty("CurrentStep", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentStep { get; set; }

        [Newtonsoft.Json.JsonProperty("DisplayItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<DisplayItemViewModel> DisplayItems { get; set; }

        [Newtonsoft.Json.JsonProperty("GachaDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<DetailsViewModel> GachaDetails { get; set; }

        [Newtonsoft.Json.JsonProperty("GachaExchanges", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ExchangeViewModel> GachaExchanges { get; set; }

        [Newtonsoft.Json.JsonProperty("ScratchGacha", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ScratchGachaViewModel ScratchGacha { get; set; }

        [Newtonsoft.Json.JsonProperty("StartDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? StartDate { get; set; }

        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? EndDate { get; set; }

        [Newtonsoft.Json.JsonProperty("BadLuckProtection", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GachaBadLuckProtectionViewModel BadLuckProtection { get; set; }

        [Newtonsoft.Json.JsonProperty("CloseLineup", Required = Newtonsoft.Json.Required.Always)]
        public bool CloseLineup { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GachaInfoViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GachaInfoViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayItemViewModel
    {
        [Newtonsoft.Json.JsonProperty("BackgroundResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BackgroundResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DisplayItemViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayItemViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DetailsViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Step", Required = Newtonsoft.Json.Required.Always)]
        public int Step { get; set; }

        [Newtonsoft.Json.JsonProperty("PlatformPointPrice", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PlatformPointPrice { get; set; }

        [Newtonsoft.Json.JsonProperty("GemPrice", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? GemPrice { get; set; }

        [Newtonsoft.Json.JsonProperty("MoneyPrice", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MoneyPrice { get; set; }

        [Newtonsoft.Json.JsonProperty("RequiredItemId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RequiredItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("RequiredItemCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RequiredItemCount { get; set; }

        [Newtonsoft.Json.JsonProperty("MPlatformPointShopItemId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MPlatformPointShopItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("RequiredPaidItemId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RequiredPaidItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("RollLimit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RollLimit { get; set; }

        [Newtonsoft.Json.JsonProperty("DailyRollLimit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DailyRollLimit { get; set; }

        [Newtonsoft.Json.JsonProperty("PrizeCount", Required = Newtonsoft.Json.Required.Always)]
        public int PrizeCount { get; set; }

        [Newtonsoft.Json.JsonProperty("CanRoll", Required = Newtonsoft.Json.Required.Always)]
        public bool CanRoll { get; set; }

        [Newtonsoft.Json.JsonProperty("RollsLeft", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RollsLeft { get; set; }

        [Newtonsoft.Json.JsonProperty("ButtonResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ButtonResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("ButtonShowPrice", Required = Newtonsoft.Json.Required.Always)]
        public bool ButtonShowPrice { get; set; }

        [Newtonsoft.Json.JsonProperty("IconResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IconResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty("Flags", Required = Newtonsoft.Json.Required.Always)]
        public Constant.GachaDetailsFlags Flags { get; set; }

        [Newtonsoft.Json.JsonProperty("CustomBadgeImageResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomBadgeImageResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("Badges", Required = Newtonsoft.Json.Required.Always)]
        public GachaBadge Badges { get; set; }

        [Newtonsoft.Json.JsonProperty("CustomCautionMessage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomCautionMessage { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DetailsViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DetailsViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ExchangeViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        [Newtonsoft.Json.JsonProperty("RequiredItemId", Required = Newtonsoft.Json.Required.Always)]
        public int RequiredItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("RequiredItemCount", Required = Newtonsoft.Json.Required.Always)]
        public int RequiredItemCount { get; set; }

        [Newtonsoft.Json.JsonProperty("RequiredItemStock", Required = Newtonsoft.Json.Required.Always)]
        public int RequiredItemStock { get; set; }

        [Newtonsoft.Json.JsonProperty("ButtonResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ButtonResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("CanExchange", Required = Newtonsoft.Json.Required.Always)]
        public bool CanExchange { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ExchangeViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ExchangeViewModel>(data);
        }
    }
}
