namespace Otogi.ApiClients
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MSpiritSkillLevelViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TotalExperience", Required = Newtonsoft.Json.Required.Always)]
        public int TotalExperience { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MSpiritSkillLevelViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MSpiritSkillLevelViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TransformSpiritsModel 
    {
        [Newtonsoft.Json.JsonProperty("USpiritIds", Required = Newtonsoft.Json.Required.Always)]
        public System.Collections.Generic.List<int> USpiritIds { get; set; } = new System.Collections.Generic.List<int>();
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TransformSpiritsModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TransformSpiritsModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class USpiritTransformResultViewModel 
    {
        [Newtonsoft.Json.JsonProperty("ReceivedMaterials", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<GrantResult2> ReceivedMaterials { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static USpiritTransformResultViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<USpiritTransformResultViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GrantResult2 
    {
        [Newtonsoft.Json.JsonProperty("MMaterialId", Required = Newtonsoft.Json.Required.Always)]
        public int MMaterialId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GrantResult2 FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GrantResult2>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EvolutionModel 
    {
        [Newtonsoft.Json.JsonProperty("MonsterEvolutionType", Required = Newtonsoft.Json.Required.Always)]
        public MonsterEvolutionType MonsterEvolutionType { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EvolutionModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EvolutionModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EvolutionMaterialResult 
    {
        [Newtonsoft.Json.JsonProperty("EvolutionMaterials", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<USpiritEvolutionMaterial> EvolutionMaterials { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EvolutionMoney", Required = Newtonsoft.Json.Required.Always)]
        public int EvolutionMoney { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EvolutionMaterialResult FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EvolutionMaterialResult>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class USpiritEvolutionMaterial 
    {
        [Newtonsoft.Json.JsonProperty("MMaterialId", Required = Newtonsoft.Json.Required.Always)]
        public int MMaterialId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Stock", Required = Newtonsoft.Json.Required.Always)]
        public int Stock { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NeedNum", Required = Newtonsoft.Json.Required.Always)]
        public long NeedNum { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static USpiritEvolutionMaterial FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<USpiritEvolutionMaterial>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EvolutionVictimSpiritViewModel 
    {
        [Newtonsoft.Json.JsonProperty("USpirit", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public USpiritViewModel2 USpirit { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EvolutionMoney", Required = Newtonsoft.Json.Required.Always)]
        public int EvolutionMoney { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static EvolutionVictimSpiritViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EvolutionVictimSpiritViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UpdateUSpiritSlotModel 
    {
        [Newtonsoft.Json.JsonProperty("USpiritIdToSet", Required = Newtonsoft.Json.Required.Always)]
        public int USpiritIdToSet { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UpdateUSpiritSlotModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateUSpiritSlotModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ChangeEquipmentModel 
    {
        [Newtonsoft.Json.JsonProperty("USpiritId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? USpiritId { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ChangeEquipmentModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ChangeEquipmentModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UserStampViewModel 
    {
        [Newtonsoft.Json.JsonProperty("MStampId", Required = Newtonsoft.Json.Required.Always)]
        public int MStampId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsInUse", Required = Newtonsoft.Json.Required.Always)]
        public bool IsInUse { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UserStampViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UserStampViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UTrophyViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MTrophyId", Required = Newtonsoft.Json.Required.Always)]
        public int MTrophyId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsActive", Required = Newtonsoft.Json.Required.Always)]
        public bool IsActive { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UTrophyViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UTrophyViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ReplacementTokenViewModel 
    {
        [Newtonsoft.Json.JsonProperty("TokenTemplate", Required = Newtonsoft.Json.Required.Always)]
        public string TokenTemplate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Value", Required = Newtonsoft.Json.Required.Always)]
        public string Value { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ReplacementTokenViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ReplacementTokenViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LoginBonusViewModel 
    {
        [Newtonsoft.Json.JsonProperty("GroupId", Required = Newtonsoft.Json.Required.Always)]
        public int GroupId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("LoginBonusTitle", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LoginBonusTitle { get; set; }
    
        [Newtonsoft.Json.JsonProperty("LoginBonusIconViewModels", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<LoginBonusIconViewModel> LoginBonusIconViewModels { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NavigationMMonsterId", Required = Newtonsoft.Json.Required.Always)]
        public int NavigationMMonsterId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NavigationMessage", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NavigationMessage { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NavigationVoiceFileNames", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<string> NavigationVoiceFileNames { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CurrentLoginCount", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentLoginCount { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OpenDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? OpenDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? EndDate { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LoginBonusViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LoginBonusViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LoginBonusIconViewModel 
    {
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MGiftItemId", Required = Newtonsoft.Json.Required.Always)]
        public int MGiftItemId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("LoginCount", Required = Newtonsoft.Json.Required.Always)]
        public int LoginCount { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LoginBonusIconViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LoginBonusIconViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ValueModel 
    {
        [Newtonsoft.Json.JsonProperty("Value", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Value { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ValueModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ValueModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UWeaponViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Equipped", Required = Newtonsoft.Json.Required.Always)]
        public bool Equipped { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EquippedPreset", Required = Newtonsoft.Json.Required.Always)]
        public bool EquippedPreset { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Fav", Required = Newtonsoft.Json.Required.Always)]
        public bool Fav { get; set; }
    
        [Newtonsoft.Json.JsonProperty("UMonster", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ShortUMonsterViewModel UMonster { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MWeaponId", Required = Newtonsoft.Json.Required.Always)]
        public int MWeaponId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UWeaponViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UWeaponViewModel>(data);
        }

        private Otogi.Models.MWeapon mWeapon;
        public Otogi.Models.MWeapon MWeapon {
            get { 
                if(mWeapon == null)
                {
                    mWeapon = MasterDataManager.Instance.MWeapons[MWeaponId];
                }
                return mWeapon;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ShortUMonsterViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MMonsterId", Required = Newtonsoft.Json.Required.Always)]
        public int MMonsterId { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ShortUMonsterViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ShortUMonsterViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RecipeInfoViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MRecipeId", Required = Newtonsoft.Json.Required.Always)]
        public int MRecipeId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CraftTimeInSeconds", Required = Newtonsoft.Json.Required.Always)]
        public int CraftTimeInSeconds { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsNew", Required = Newtonsoft.Json.Required.Always)]
        public bool IsNew { get; set; }
    
        [Newtonsoft.Json.JsonProperty("HaveQuantity", Required = Newtonsoft.Json.Required.Always)]
        public int HaveQuantity { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RecipeInfoViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RecipeInfoViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WorkshopMaterial 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Stock", Required = Newtonsoft.Json.Required.Always)]
        public int Stock { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WorkshopMaterial FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WorkshopMaterial>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RecipeViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CraftTimeInSeconds", Required = Newtonsoft.Json.Required.Always)]
        public int CraftTimeInSeconds { get; set; }
    
        [Newtonsoft.Json.JsonProperty("HasQuantity", Required = Newtonsoft.Json.Required.Always)]
        public int HasQuantity { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Materials", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<RecipeMaterialViewModel> Materials { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RecipeViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RecipeViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RecipeMaterialViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Count", Required = Newtonsoft.Json.Required.Always)]
        public int Count { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RecipeMaterialViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RecipeMaterialViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SlotInfoViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CraftingSlotType", Required = Newtonsoft.Json.Required.Always)]
        public CraftingSlotTypes CraftingSlotType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsBeingUsed", Required = Newtonsoft.Json.Required.Always)]
        public bool IsBeingUsed { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CraftEndAt", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? CraftEndAt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CraftServerTime", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime CraftServerTime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MotivationMoney", Required = Newtonsoft.Json.Required.Always)]
        public int MotivationMoney { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SlotInfoViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SlotInfoViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class BuySlotModel 
    {
        [Newtonsoft.Json.JsonProperty("SlotType", Required = Newtonsoft.Json.Required.Always)]
        public CraftingSlotTypes SlotType { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static BuySlotModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BuySlotModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CraftingResultViewModel 
    {
        [Newtonsoft.Json.JsonProperty("IsPresent", Required = Newtonsoft.Json.Required.Always)]
        public bool IsPresent { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
        public int ItemId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
        public ItemType ItemType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WasMotivatedForFree", Required = Newtonsoft.Json.Required.Always)]
        public bool WasMotivatedForFree { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static CraftingResultViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CraftingResultViewModel>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SoulStatusViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Defence", Required = Newtonsoft.Json.Required.Always)]
        public int Defence { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Heal", Required = Newtonsoft.Json.Required.Always)]
        public int Heal { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Hp", Required = Newtonsoft.Json.Required.Always)]
        public int Hp { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Magic", Required = Newtonsoft.Json.Required.Always)]
        public int Magic { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Offence", Required = Newtonsoft.Json.Required.Always)]
        public int Offence { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Speed", Required = Newtonsoft.Json.Required.Always)]
        public int Speed { get; set; }
    
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SoulStatusViewModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SoulStatusViewModel>(data);
        }
    }
}
