namespace Otogi.ApiClients
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UPartyCategoryViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Fav", Required = Newtonsoft.Json.Required.Always)]
        public bool Fav { get; set; }

        [Newtonsoft.Json.JsonProperty("Position", Required = Newtonsoft.Json.Required.Always)]
        public int Position { get; set; }

        [Newtonsoft.Json.JsonProperty("Type", Required = Newtonsoft.Json.Required.Always)]
        public PartyCategoryType Type { get; set; }

        [Newtonsoft.Json.JsonProperty("EquippedFood", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EquippedFoodViewModel EquippedFood { get; set; }

        [Newtonsoft.Json.JsonProperty("EquippedItem1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EquippedItemViewModel EquippedItem1 { get; set; }

        [Newtonsoft.Json.JsonProperty("EquippedItem2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EquippedItemViewModel EquippedItem2 { get; set; }

        [Newtonsoft.Json.JsonProperty("EquippedItem3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EquippedItemViewModel EquippedItem3 { get; set; }

        [Newtonsoft.Json.JsonProperty("EquippedItem4", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EquippedItemViewModel EquippedItem4 { get; set; }

        [Newtonsoft.Json.JsonProperty("UParties", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<UPartyViewModel> UParties { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UPartyCategoryViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EquippedFoodViewModel
    {
        [Newtonsoft.Json.JsonProperty("UFoodId", Required = Newtonsoft.Json.Required.Always)]
        public int UFoodId { get; set; }

        [Newtonsoft.Json.JsonProperty("MFoodId", Required = Newtonsoft.Json.Required.Always)]
        public int MFoodId { get; set; }

        [Newtonsoft.Json.JsonProperty("Stock", Required = Newtonsoft.Json.Required.Always)]
        public int Stock { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static EquippedFoodViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EquippedFoodViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EquippedItemViewModel
    {
        [Newtonsoft.Json.JsonProperty("UItemId", Required = Newtonsoft.Json.Required.Always)]
        public int UItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("MItemId", Required = Newtonsoft.Json.Required.Always)]
        public int MItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("Stock", Required = Newtonsoft.Json.Required.Always)]
        public int Stock { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static EquippedItemViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EquippedItemViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UPartyViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Fav", Required = Newtonsoft.Json.Required.Always)]
        public bool Fav { get; set; }

        [Newtonsoft.Json.JsonProperty("Position", Required = Newtonsoft.Json.Required.Always)]
        public int Position { get; set; }

        [Newtonsoft.Json.JsonProperty("UMonster", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public UMonsterDetailViewModel UMonster { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UPartyViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyViewModel>(data);
        }

        public bool IsLeader
        {
            get { return Position == 1; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class USpiritSlotViewModel
    {
        [Newtonsoft.Json.JsonProperty("Attribute", Required = Newtonsoft.Json.Required.Always)]
        public Constant.Attribute Attribute { get; set; }

        [Newtonsoft.Json.JsonProperty("USpirit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public USpiritViewModel USpirit { get; set; }

        [Newtonsoft.Json.JsonProperty("EquippedMSpiritId1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? EquippedMSpiritId1 { get; set; }

        [Newtonsoft.Json.JsonProperty("EquippedMSpiritId2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? EquippedMSpiritId2 { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static USpiritSlotViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<USpiritSlotViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class USpiritViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Fav", Required = Newtonsoft.Json.Required.Always)]
        public bool Fav { get; set; }

        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; }

        [Newtonsoft.Json.JsonProperty("MSpiritId", Required = Newtonsoft.Json.Required.Always)]
        public int MSpiritId { get; set; }

        [Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public StatusViewModel Status { get; set; }

        [Newtonsoft.Json.JsonProperty("Skill1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpiritSkillViewModel Skill1 { get; set; }

        [Newtonsoft.Json.JsonProperty("Skill2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpiritSkillViewModel Skill2 { get; set; }

        [Newtonsoft.Json.JsonProperty("Skill3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpiritSkillViewModel Skill3 { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static USpiritViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<USpiritViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SpiritSkillViewModel
    {
        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; }

        [Newtonsoft.Json.JsonProperty("Experience", Required = Newtonsoft.Json.Required.Always)]
        public int Experience { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SpiritSkillViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SpiritSkillViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class FriendCountViewModel
    {
        [Newtonsoft.Json.JsonProperty("CurrentFriendCount", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentFriendCount { get; set; }

        [Newtonsoft.Json.JsonProperty("MaxFriendCount", Required = Newtonsoft.Json.Required.Always)]
        public int MaxFriendCount { get; set; }

        [Newtonsoft.Json.JsonProperty("CurrentSendingCount", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentSendingCount { get; set; }

        [Newtonsoft.Json.JsonProperty("MaxSendingCount", Required = Newtonsoft.Json.Required.Always)]
        public int MaxSendingCount { get; set; }

        [Newtonsoft.Json.JsonProperty("CurrentReceivedCount", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentReceivedCount { get; set; }

        [Newtonsoft.Json.JsonProperty("MaxReceivedCount", Required = Newtonsoft.Json.Required.Always)]
        public int MaxReceivedCount { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static FriendCountViewModel FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FriendCountViewModel>(data);
        }
    }
}
