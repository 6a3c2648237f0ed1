using Albevio.ApiClients;
#pragma warning disable 108 // Hides inherited member.
#pragma warning disable 114 // Member hides inherited member; missing new keyword.
#pragma warning disable 472 // Null-compares struct.
#pragma warning disable 1591

namespace Otogi.ApiClients
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class QuestMissionConditionViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ConditionType", Required = Newtonsoft.Json.Required.Always)]
        public Lanvinex.BattleEngine.Models.ConditionTypes ConditionType { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ConditionMode", Required = Newtonsoft.Json.Required.Always)]
        public Lanvinex.BattleEngine.Models.ConditionModes ConditionMode { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsInverted", Required = Newtonsoft.Json.Required.Always)]
        public bool IsInverted { get; set; }
        
        [Newtonsoft.Json.JsonProperty("EventsToGoal", Required = Newtonsoft.Json.Required.Always)]
        public int EventsToGoal { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Event", Required = Newtonsoft.Json.Required.Always)]
        public Lanvinex.BattleEngine.Models.MissionEvents Event { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ConditionJson", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ConditionJson { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static QuestMissionConditionViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QuestMissionConditionViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class StartConditionsCheckResult 
    {
        [Newtonsoft.Json.JsonProperty("CanStart", Required = Newtonsoft.Json.Required.Always)]
        public bool CanStart { get; set; }
        
        [Newtonsoft.Json.JsonProperty("FailedConditions", Required = Newtonsoft.Json.Required.Always)]
        public Constant.FailedReasons FailedConditions { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static StartConditionsCheckResult FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<StartConditionsCheckResult>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class QuestStartModel 
    {
        [Newtonsoft.Json.JsonProperty("PlayerPartyCategoryId", Required = Newtonsoft.Json.Required.Always)]
        public int PlayerPartyCategoryId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MLocationId", Required = Newtonsoft.Json.Required.Always)]
        public int MLocationId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("SupportUMonsterId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> SupportUMonsterId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RaidParticipationMode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RaidParticipationModes? RaidParticipationMode { get; set; }
        
        [Newtonsoft.Json.JsonProperty("URaidId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> URaidId { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static QuestStartModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QuestStartModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class StartQuestViewModel 
    {
        [Newtonsoft.Json.JsonProperty("BattleId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> BattleId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("QuestType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public QuestType? QuestType { get; set; }
        
        [Newtonsoft.Json.JsonProperty("FailedReason", Required = Newtonsoft.Json.Required.Always)]
        public Constant.FailedReasons FailedReason { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static StartQuestViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<StartQuestViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RaidParticipateModel 
    {
        [Newtonsoft.Json.JsonProperty("PlayerPartyCategoryId", Required = Newtonsoft.Json.Required.Always)]
        public int PlayerPartyCategoryId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MLocationId", Required = Newtonsoft.Json.Required.Always)]
        public int MLocationId { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RaidParticipateModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RaidParticipateModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class QuestHelperUMonsterViewModel 
    {
        [Newtonsoft.Json.JsonProperty("UUserId", Required = Newtonsoft.Json.Required.Always)]
        public int UUserId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("UMonsterId", Required = Newtonsoft.Json.Required.Always)]
        public int UMonsterId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MMonsterId", Required = Newtonsoft.Json.Required.Always)]
        public int MMonsterId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("NativeMSkillId", Required = Newtonsoft.Json.Required.Always)]
        public int NativeMSkillId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PlayerName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PlayerName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("PlayerLevel", Required = Newtonsoft.Json.Required.Always)]
        public int PlayerLevel { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsFriend", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFriend { get; set; }
        
        [Newtonsoft.Json.JsonProperty("MTrophyId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> MTrophyId { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static QuestHelperUMonsterViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QuestHelperUMonsterViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UpdateRaidParticipationModeModel 
    {
        [Newtonsoft.Json.JsonProperty("Mode", Required = Newtonsoft.Json.Required.Always)]
        public RaidParticipationModes Mode { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UpdateRaidParticipationModeModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateRaidParticipationModeModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SendToReserveResultViewModel 
    {
        [Newtonsoft.Json.JsonProperty("PresetsDeleted", Required = Newtonsoft.Json.Required.Always)]
        public bool PresetsDeleted { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SendToReserveModel 
    {
        [Newtonsoft.Json.JsonProperty("UMonsterIds", Required = Newtonsoft.Json.Required.Always)]
        public int[] UMonsterIds { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RecalFromReserveModel 
    {
        [Newtonsoft.Json.JsonProperty("UMonsterReserveIds", Required = Newtonsoft.Json.Required.Always)]
        public int[] UMonsterReserveIds { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SellResultViewModel 
    {
        [Newtonsoft.Json.JsonProperty("RemovedFromPresetUMonsterIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> RemovedFromPresetUMonsterIds { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RemovedFromPresetUWeaponIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> RemovedFromPresetUWeaponIds { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RemovedFromPresetUAccessoriesIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> RemovedFromPresetUAccessoriesIds { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RemovedFromPresetUSkillIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> RemovedFromPresetUSkillIds { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SellResultViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SellResultViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SerialCodeModel 
    {
        [Newtonsoft.Json.JsonProperty("SerialCode", Required = Newtonsoft.Json.Required.Always)]
        public string SerialCode { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SerialCodeModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SerialCodeModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SerialCodeResultViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Always)]
        public UsedSerialCodeStatus Status { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Items", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ItemViewModel> Items { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SerialCodeResultViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SerialCodeResultViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TransferSerialCodeResultViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Always)]
        public UsedSerialCodeStatus Status { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TransferSerialCodeResultViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TransferSerialCodeResultViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SugorokuViewModel 
    {
        [Newtonsoft.Json.JsonProperty("StartDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime StartDate { get; set; }
        
        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime EndDate { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RequiredMItemId", Required = Newtonsoft.Json.Required.Always)]
        public int RequiredMItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RequiredFreeMItemId", Required = Newtonsoft.Json.Required.Always)]
        public int RequiredFreeMItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RequiredItemsCount", Required = Newtonsoft.Json.Required.Always)]
        public int RequiredItemsCount { get; set; }
        
        [Newtonsoft.Json.JsonProperty("TotalLevels", Required = Newtonsoft.Json.Required.Always)]
        public int TotalLevels { get; set; }
        
        [Newtonsoft.Json.JsonProperty("CurrentLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SugorokuLevelViewModel CurrentLevel { get; set; }
        
        [Newtonsoft.Json.JsonProperty("FreeRollsLeft", Required = Newtonsoft.Json.Required.Always)]
        public int FreeRollsLeft { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Resources", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<Resource> Resources { get; set; }
        
        [Newtonsoft.Json.JsonProperty("NextGoalLevelRewardTitle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NextGoalLevelRewardTitle { get; set; }
        
        [Newtonsoft.Json.JsonProperty("NextGoalLevelRewardQuantity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> NextGoalLevelRewardQuantity { get; set; }
        
        [Newtonsoft.Json.JsonProperty("NextGoalLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> NextGoalLevel { get; set; }
        
        [Newtonsoft.Json.JsonProperty("LatestRolledDiceValues", Required = Newtonsoft.Json.Required.Always)]
        public int[] LatestRolledDiceValues { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SugorokuViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SugorokuViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SugorokuLevelViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Position", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Position { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BackgroundImageResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BackgroundImageResourceUri { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Squares", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<Square> Squares { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SugorokuLevelViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SugorokuLevelViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class Square 
    {
        [Newtonsoft.Json.JsonProperty("Position", Required = Newtonsoft.Json.Required.Always)]
        public int Position { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }
        
        [Newtonsoft.Json.JsonProperty("SquareStyle", Required = Newtonsoft.Json.Required.Always)]
        public SugorokuSquareStyles SquareStyle { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IconStyle", Required = Newtonsoft.Json.Required.Always)]
        public SugorokuIconStyles IconStyle { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IconResourceName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IconResourceName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Quantity { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static Square FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Square>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class Resource 
    {
        [Newtonsoft.Json.JsonProperty("Type", Required = Newtonsoft.Json.Required.Always)]
        public SugorokuResourceTypes Type { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ResourceUri { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static Resource FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Resource>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SugorokuRollModel 
    {
        [Newtonsoft.Json.JsonProperty("Count", Required = Newtonsoft.Json.Required.Always)]
        public int Count { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SugorokuRollModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SugorokuRollModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SugorokuRollResultViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Rolls", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<SugorokuRollViewModel> Rolls { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SugorokuRollResultViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SugorokuRollResultViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SugorokuRollViewModel 
    {
        [Newtonsoft.Json.JsonProperty("ReceivedItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ReceivedItemViewModel> ReceivedItems { get; set; }
        
        [Newtonsoft.Json.JsonProperty("SentToGiftBox", Required = Newtonsoft.Json.Required.Always)]
        public bool SentToGiftBox { get; set; }
        
        [Newtonsoft.Json.JsonProperty("DiceValue", Required = Newtonsoft.Json.Required.Always)]
        public int DiceValue { get; set; }
        
        [Newtonsoft.Json.JsonProperty("NextSquareLevel", Required = Newtonsoft.Json.Required.Always)]
        public int NextSquareLevel { get; set; }
        
        [Newtonsoft.Json.JsonProperty("NextSquarePosition", Required = Newtonsoft.Json.Required.Always)]
        public int NextSquarePosition { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsExtraRoll", Required = Newtonsoft.Json.Required.Always)]
        public bool IsExtraRoll { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsNewLevel", Required = Newtonsoft.Json.Required.Always)]
        public bool IsNewLevel { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Warped", Required = Newtonsoft.Json.Required.Always)]
        public bool Warped { get; set; }
        
        [Newtonsoft.Json.JsonProperty("StreakReward", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ReceivedItemViewModel StreakReward { get; set; }
        
        [Newtonsoft.Json.JsonProperty("StreakLength", Required = Newtonsoft.Json.Required.Always)]
        public int StreakLength { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SugorokuRollViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SugorokuRollViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ReceivedItemViewModel 
    {
        [Newtonsoft.Json.JsonProperty("HasBeenSeenBefore", Required = Newtonsoft.Json.Required.Always)]
        public bool HasBeenSeenBefore { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ReceivedItemViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ReceivedItemViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SugorokuLineupViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Groups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<LineupGroup> Groups { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SugorokuLineupViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SugorokuLineupViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LineupGroup 
    {
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Items", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<LineupGroupItem> Items { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LineupGroup FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LineupGroup>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LineupGroupItem : ItemViewModel 
    {
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LineupGroupItem FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LineupGroupItem>(data);
        }
    }
}

#pragma warning restore  108
#pragma warning restore  114
#pragma warning restore  472
#pragma warning restore  1591
