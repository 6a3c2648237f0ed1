using Albevio.ApiClients;

namespace Otogi.ApiClients
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GachaBadLuckProtectionViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Probability", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.Dictionary<Rarity, double> Probability { get; set; }

        [Newtonsoft.Json.JsonProperty("IsStar5Guaranteed", Required = Newtonsoft.Json.Required.Always)]
        public bool IsStar5Guaranteed { get; set; }

        [Newtonsoft.Json.JsonProperty("RollsUntilProbabilityIncrease", Required = Newtonsoft.Json.Required.Always)]
        public int RollsUntilProbabilityIncrease { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GachaBadLuckProtectionViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GachaBadLuckProtectionViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GachaResultViewModel 
    {
        [Newtonsoft.Json.JsonProperty("ReceivedItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ReceivedItemViewModel2> ReceivedItems { get; set; }

        [Newtonsoft.Json.JsonProperty("ReceivedBonusItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ReceivedItemViewModel2> ReceivedBonusItems { get; set; }

        [Newtonsoft.Json.JsonProperty("ReceivedAdditionalItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ReceivedItemViewModel2> ReceivedAdditionalItems { get; set; }

        [Newtonsoft.Json.JsonProperty("SentToGiftBox", Required = Newtonsoft.Json.Required.Always)]
        public bool SentToGiftBox { get; set; }

        [Newtonsoft.Json.JsonProperty("IsGoal", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsGoal { get; set; }

        [Newtonsoft.Json.JsonProperty("IconResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IconResourceUri { get; set; }

        [Newtonsoft.Json.JsonProperty("ShowGachaResult", Required = Newtonsoft.Json.Required.Always)]
        public bool ShowGachaResult { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GachaResultViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GachaResultViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ReceivedItemViewModel2 
    {
        [Newtonsoft.Json.JsonProperty("HasBeenSeenBefore", Required = Newtonsoft.Json.Required.Always)]
        public bool HasBeenSeenBefore { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        [Newtonsoft.Json.JsonProperty("Rarity", Required = Newtonsoft.Json.Required.Always)]
        public Rarity Rarity { get; set; }

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ReceivedItemViewModel2 FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ReceivedItemViewModel2>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class BundleSaleItemViewModel 
    {
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        [Newtonsoft.Json.JsonProperty("UGiftBoxId", Required = Newtonsoft.Json.Required.Always)]
        public long UGiftBoxId { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static BundleSaleItemViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BundleSaleItemViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UGiftBoxItemViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public long Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }

        [Newtonsoft.Json.JsonProperty("IfReceived", Required = Newtonsoft.Json.Required.Always)]
        public bool IfReceived { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        [Newtonsoft.Json.JsonProperty("MGiftItemId", Required = Newtonsoft.Json.Required.Always)]
        public int MGiftItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("Num", Required = Newtonsoft.Json.Required.Always)]
        public int Num { get; set; }

        [Newtonsoft.Json.JsonProperty("FromDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? FromDate { get; set; }

        [Newtonsoft.Json.JsonProperty("ToDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? ToDate { get; set; }

        [Newtonsoft.Json.JsonProperty("CreatedAt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? CreatedAt { get; set; }

        [Newtonsoft.Json.JsonProperty("UpdatedAt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? UpdatedAt { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UGiftBoxItemViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UGiftBoxItemViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GiftBoxViewModel 
    {
        [Newtonsoft.Json.JsonProperty("ReceiveTypeQuantity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.Dictionary<GiftBoxReceiveType, int> ReceiveTypeQuantity { get; set; }

        [Newtonsoft.Json.JsonProperty("Items", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<UGiftBoxItemViewModel> Items { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GiftBoxViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GiftBoxViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GiftBoxResult 
    {
        [Newtonsoft.Json.JsonProperty("IsRecived", Required = Newtonsoft.Json.Required.Always)]
        public bool IsRecived { get; set; }

        [Newtonsoft.Json.JsonProperty("MaxPossessionOver", Required = Newtonsoft.Json.Required.Always)]
        public bool MaxPossessionOver { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ItemType? ItemType { get; set; }

        [Newtonsoft.Json.JsonProperty("MGiftItemId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MGiftItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("Num", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Num { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GiftBoxResult FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GiftBoxResult>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GiftReceiveResultViewModel 
    {
        [Newtonsoft.Json.JsonProperty("IsReceived", Required = Newtonsoft.Json.Required.Always)]
        public bool IsReceived { get; set; }

        [Newtonsoft.Json.JsonProperty("Result", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<GiftReceiveResult> Result { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GiftReceiveResultViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GiftReceiveResultViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GiftReceiveResult 
    {
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GiftReceiveResult FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GiftReceiveResult>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UItemViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("UUserId", Required = Newtonsoft.Json.Required.Always)]
        public int UUserId { get; set; }

        [Newtonsoft.Json.JsonProperty("MItemId", Required = Newtonsoft.Json.Required.Always)]
        public int MItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("Stock", Required = Newtonsoft.Json.Required.Always)]
        public int Stock { get; set; }

        [Newtonsoft.Json.JsonProperty("OverallStock", Required = Newtonsoft.Json.Required.Always)]
        public int OverallStock { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UItemViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UItemViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UMaterialViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("UUserId", Required = Newtonsoft.Json.Required.Always)]
        public int UUserId { get; set; }

        [Newtonsoft.Json.JsonProperty("MMaterialId", Required = Newtonsoft.Json.Required.Always)]
        public int MMaterialId { get; set; }

        [Newtonsoft.Json.JsonProperty("Stock", Required = Newtonsoft.Json.Required.Always)]
        public int Stock { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UMaterialViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UMaterialViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TopBadgeCountViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Achievement", Required = Newtonsoft.Json.Required.Always)]
        public int Achievement { get; set; }

        [Newtonsoft.Json.JsonProperty("Daily", Required = Newtonsoft.Json.Required.Always)]
        public int Daily { get; set; }

        [Newtonsoft.Json.JsonProperty("Weekly", Required = Newtonsoft.Json.Required.Always)]
        public int Weekly { get; set; }

        [Newtonsoft.Json.JsonProperty("Event", Required = Newtonsoft.Json.Required.Always)]
        public int Event { get; set; }

        [Newtonsoft.Json.JsonProperty("Noob", Required = Newtonsoft.Json.Required.Always)]
        public int Noob { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TopBadgeCountViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TopBadgeCountViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class PreSendGitfViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("Num", Required = Newtonsoft.Json.Required.Always)]
        public int Num { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PreSendGitfViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PreSendGitfViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UMissionViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }

        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        [Newtonsoft.Json.JsonProperty("ItemName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemName { get; set; }

        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? EndDate { get; set; }

        [Newtonsoft.Json.JsonProperty("MovePageId", Required = Newtonsoft.Json.Required.Always)]
        public int MovePageId { get; set; }

        [Newtonsoft.Json.JsonProperty("MovePageMWorldId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MovePageMWorldId { get; set; }

        [Newtonsoft.Json.JsonProperty("CanReceive", Required = Newtonsoft.Json.Required.Always)]
        public bool CanReceive { get; set; }

        [Newtonsoft.Json.JsonProperty("IsReceived", Required = Newtonsoft.Json.Required.Always)]
        public bool IsReceived { get; set; }

        [Newtonsoft.Json.JsonProperty("GoalCount", Required = Newtonsoft.Json.Required.Always)]
        public int GoalCount { get; set; }

        [Newtonsoft.Json.JsonProperty("AchievingCount", Required = Newtonsoft.Json.Required.Always)]
        public int AchievingCount { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UMissionViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UMissionViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UsersCollaborationMissionViewModel 
    {
        [Newtonsoft.Json.JsonProperty("UMissionId", Required = Newtonsoft.Json.Required.Always)]
        public int UMissionId { get; set; }

        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }

        [Newtonsoft.Json.JsonProperty("ProgressPercent", Required = Newtonsoft.Json.Required.Always)]
        public int ProgressPercent { get; set; }

        [Newtonsoft.Json.JsonProperty("IsComplete", Required = Newtonsoft.Json.Required.Always)]
        public bool IsComplete { get; set; }

        [Newtonsoft.Json.JsonProperty("OpenCountableDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime OpenCountableDate { get; set; }

        [Newtonsoft.Json.JsonProperty("EndCountableDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime EndCountableDate { get; set; }

        [Newtonsoft.Json.JsonProperty("IsReceived", Required = Newtonsoft.Json.Required.Always)]
        public bool IsReceived { get; set; }

        [Newtonsoft.Json.JsonProperty("RewardItem", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ItemViewModel RewardItem { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UsersCollaborationMissionViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UsersCollaborationMissionViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UMonsterEvolutionListViewModel 
    {
        [Newtonsoft.Json.JsonProperty("EvolutionMaterials", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<UMonsterEvolutionMaterial> EvolutionMaterials { get; set; }

        [Newtonsoft.Json.JsonProperty("EvolutionMoney", Required = Newtonsoft.Json.Required.Always)]
        public int EvolutionMoney { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UMonsterEvolutionListViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterEvolutionListViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UMonsterEvolutionMaterial 
    {
        [Newtonsoft.Json.JsonProperty("MMaterialId", Required = Newtonsoft.Json.Required.Always)]
        public long MMaterialId { get; set; }

        [Newtonsoft.Json.JsonProperty("Stock", Required = Newtonsoft.Json.Required.Always)]
        public int Stock { get; set; }

        [Newtonsoft.Json.JsonProperty("NeedNum", Required = Newtonsoft.Json.Required.Always)]
        public long NeedNum { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UMonsterEvolutionMaterial FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterEvolutionMaterial>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UMonsterEvolutionVictimMonsterListViewModel 
    {
        [Newtonsoft.Json.JsonProperty("EvolutionMonster", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public UMonsterDetailViewModel EvolutionMonster { get; set; }

        [Newtonsoft.Json.JsonProperty("EvolutionMoney", Required = Newtonsoft.Json.Required.Always)]
        public int EvolutionMoney { get; set; }

        [Newtonsoft.Json.JsonProperty("IsInsideParty", Required = Newtonsoft.Json.Required.Always)]
        public bool IsInsideParty { get; set; }

        [Newtonsoft.Json.JsonProperty("IsInsidePartyPreset", Required = Newtonsoft.Json.Required.Always)]
        public bool IsInsidePartyPreset { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UMonsterEvolutionVictimMonsterListViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterEvolutionVictimMonsterListViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EvolveModel 
    {
        [Newtonsoft.Json.JsonProperty("NextMMonsterId", Required = Newtonsoft.Json.Required.Always)]
        public int NextMMonsterId { get; set; }

        [Newtonsoft.Json.JsonProperty("EvolutionType", Required = Newtonsoft.Json.Required.Always)]
        public MonsterEvolutionType EvolutionType { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EvolveModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EvolveModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EnhanceModel 
    {
        [Newtonsoft.Json.JsonProperty("UMonsters", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> UMonsters { get; set; }

        [Newtonsoft.Json.JsonProperty("UMaterials", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.Dictionary<int, int> UMaterials { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EnhanceModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EnhanceModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MonsterEnhanceResultViewModel 
    {
        [Newtonsoft.Json.JsonProperty("UMonsterDetail", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public UMonsterDetailViewModel UMonsterDetail { get; set; }

        [Newtonsoft.Json.JsonProperty("RemovedFromPresetUMonsterIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> RemovedFromPresetUMonsterIds { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MonsterEnhanceResultViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MonsterEnhanceResultViewModel>(data);
        }
    }
}
