namespace Otogi.ApiClients {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EnhancePreviewModel {
        [Newtonsoft.Json.JsonProperty("Experience", Required = Newtonsoft.Json.Required.Always)]
        public int Experience { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static EnhancePreviewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EnhancePreviewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MMonsterEnhanceExperienceViewModel {
        [Newtonsoft.Json.JsonProperty("MMaterialId", Required = Newtonsoft.Json.Required.Always)]
        public int MMaterialId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Attribute", Required = Newtonsoft.Json.Required.Always)]
        public Constant.Attribute Attribute { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Experience", Required = Newtonsoft.Json.Required.Always)]
        public int Experience { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static MMonsterEnhanceExperienceViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MMonsterEnhanceExperienceViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SkillVictimResultViewModel {
        [Newtonsoft.Json.JsonProperty("GrantResults", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<GrantResult> GrantResults { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("RemovedFromPresetUMonsterIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> RemovedFromPresetUMonsterIds { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("RemovedFromPresetUSkillIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> RemovedFromPresetUSkillIds { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SkillVictimResultViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SkillVictimResultViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GrantResult {
        [Newtonsoft.Json.JsonProperty("MSkillId", Required = Newtonsoft.Json.Required.Always)]
        public int MSkillId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("IsPresent", Required = Newtonsoft.Json.Required.Always)]
        public bool IsPresent { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GrantResult FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GrantResult>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetModelParameters {
        [Newtonsoft.Json.JsonProperty("EvolutionLevel", Required = Newtonsoft.Json.Required.Always)]
        public int EvolutionLevel { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SetModelParameters FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetModelParameters>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UPartyCategoryPresetSummaryViewModel {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Id { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Position", Required = Newtonsoft.Json.Required.Always)]
        public int Position { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Type", Required = Newtonsoft.Json.Required.Always)]
        public PartyCategoryType Type { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Exist", Required = Newtonsoft.Json.Required.Always)]
        public bool Exist { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UPartyCategoryPresetSummaryViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryPresetSummaryViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SavePresetModel {
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SavePresetModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SavePresetModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class PaymentRegistrationRequest {
        [Newtonsoft.Json.JsonProperty("PaymentId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PaymentId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Price", Required = Newtonsoft.Json.Required.Always)]
        public int Price { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("SkuId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SkuId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Count", Required = Newtonsoft.Json.Required.Always)]
        public int Count { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static PaymentRegistrationRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PaymentRegistrationRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class PaymentResponse {
        [Newtonsoft.Json.JsonProperty("response_code", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Response_code { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static PaymentResponse FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PaymentResponse>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class FinalizePaymentsViewModel {
        [Newtonsoft.Json.JsonProperty("ReceivedItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ReceivedItem> ReceivedItems { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static FinalizePaymentsViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FinalizePaymentsViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ReceivedItem {
        [Newtonsoft.Json.JsonProperty("MItemId", Required = Newtonsoft.Json.Required.Always)]
        public int MItemId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("GemsQuantity", Required = Newtonsoft.Json.Required.Always)]
        public int GemsQuantity { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ReceivedItem FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ReceivedItem>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class USkillViewModel {
        private Otogi.Models.MSkill mSkill;

        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Equipped", Required = Newtonsoft.Json.Required.Always)]
        public bool Equipped { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("EquippedPreset", Required = Newtonsoft.Json.Required.Always)]
        public bool EquippedPreset { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Native", Required = Newtonsoft.Json.Required.Always)]
        public bool Native { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Fav", Required = Newtonsoft.Json.Required.Always)]
        public bool Fav { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("MSkillId", Required = Newtonsoft.Json.Required.Always)]
        public int MSkillId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("SlotNo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SlotNo { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("MMonsterId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MMonsterId { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static USkillViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<USkillViewModel>(data);
        }

        public Otogi.Models.MSkill MSkill {
            get {
                if (this.mSkill == null) {
                    this.mSkill = MasterDataManager.Instance.MSkills[this.MSkillId];
                }
                return this.mSkill;
            }
        }

        public UMonsterDetailUSkillViewModel ToUMonsterDetailUSkill() {
            return new UMonsterDetailUSkillViewModel() {
                Id = Id,
                Equipped = Equipped,
                Fav = Fav,
                Level = Level,
                SlotNo = SlotNo,
                MSkillId = MSkillId
            };
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EnhanceModel2 {
        [Newtonsoft.Json.JsonProperty("USkills", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> USkills { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("UMaterials", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.Dictionary<int, int> UMaterials { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static EnhanceModel2 FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EnhanceModel2>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SkillEnhanceResultViewModel {
        [Newtonsoft.Json.JsonProperty("USkill", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public USkillViewModel USkill { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("RemovedFromPresetUMonsterIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> RemovedFromPresetUMonsterIds { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("RemovedFromPresetUSkillIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> RemovedFromPresetUSkillIds { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SkillEnhanceResultViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SkillEnhanceResultViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MSkillEnhanceRateViewModel {
        [Newtonsoft.Json.JsonProperty("MMaterialId", Required = Newtonsoft.Json.Required.Always)]
        public int MMaterialId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Rate", Required = Newtonsoft.Json.Required.Always)]
        public int Rate { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("SkillLevel", Required = Newtonsoft.Json.Required.Always)]
        public int SkillLevel { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static MSkillEnhanceRateViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MSkillEnhanceRateViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class USpiritViewModel2 {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Fav", Required = Newtonsoft.Json.Required.Always)]
        public bool Fav { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("MSpiritId", Required = Newtonsoft.Json.Required.Always)]
        public int MSpiritId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public StatusViewModel Status { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("EquippedTo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EquippedToSpiritViewModel EquippedTo { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("IsInSlot", Required = Newtonsoft.Json.Required.Always)]
        public bool IsInSlot { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Skill1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpiritSkillViewModel2 Skill1 { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Skill2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpiritSkillViewModel2 Skill2 { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Skill3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpiritSkillViewModel2 Skill3 { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static USpiritViewModel2 FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<USpiritViewModel2>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EquippedToSpiritViewModel {
        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("MSpiritId", Required = Newtonsoft.Json.Required.Always)]
        public int MSpiritId { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static EquippedToSpiritViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EquippedToSpiritViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SpiritSkillViewModel2 {
        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Experience", Required = Newtonsoft.Json.Required.Always)]
        public int Experience { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SpiritSkillViewModel2 FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SpiritSkillViewModel2>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class USpiritDetailsViewModel {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Fav", Required = Newtonsoft.Json.Required.Always)]
        public bool Fav { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("MSpiritId", Required = Newtonsoft.Json.Required.Always)]
        public int MSpiritId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public StatusViewModel Status { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("StatusWithEquipment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public StatusViewModel StatusWithEquipment { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("TotalExperience", Required = Newtonsoft.Json.Required.Always)]
        public int TotalExperience { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("IsInSlot", Required = Newtonsoft.Json.Required.Always)]
        public bool IsInSlot { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Skill1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpiritSkillViewModel3 Skill1 { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Skill2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpiritSkillViewModel3 Skill2 { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Skill3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpiritSkillViewModel3 Skill3 { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("EquippedUSpirit1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public USpiritViewModel2 EquippedUSpirit1 { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("EquippedUSpirit2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public USpiritViewModel2 EquippedUSpirit2 { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static USpiritDetailsViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<USpiritDetailsViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SpiritSkillViewModel3 {
        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Experience", Required = Newtonsoft.Json.Required.Always)]
        public int Experience { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SpiritSkillViewModel3 FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SpiritSkillViewModel3>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetFavoriteModel {
        [Newtonsoft.Json.JsonProperty("IsFavorite", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFavorite { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SetFavoriteModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetFavoriteModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EnhanceModel3 {
        [Newtonsoft.Json.JsonProperty("UMaterials", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.Dictionary<int, int> UMaterials { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static EnhanceModel3 FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EnhanceModel3>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MSpiritEnhanceExperienceViewModel {
        [Newtonsoft.Json.JsonProperty("MMaterialId", Required = Newtonsoft.Json.Required.Always)]
        public int MMaterialId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Experience", Required = Newtonsoft.Json.Required.Always)]
        public int Experience { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static MSpiritEnhanceExperienceViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MSpiritEnhanceExperienceViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TranformConfigurationViewModel {
        [Newtonsoft.Json.JsonProperty("Rarity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Rarity? Rarity { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("FromLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? FromLevel { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("UpToLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? UpToLevel { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("SkillLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SkillLevel { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("MMaterialId", Required = Newtonsoft.Json.Required.Always)]
        public int MMaterialId { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static TranformConfigurationViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TranformConfigurationViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MSpiritLevelViewModel {
        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; } = default;

        [Newtonsoft.Json.JsonProperty("TotalExperience", Required = Newtonsoft.Json.Required.Always)]
        public int TotalExperience { get; set; } = default;



        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static MSpiritLevelViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MSpiritLevelViewModel>(data);
        }
    }

}

#pragma warning restore 1591

#pragma warning restore  108
#pragma warning restore 114
#pragma warning restore 472
#pragma warning restore 612
#pragma warning restore 1573
#pragma warning restore 1591
#pragma warning restore 8073
#pragma warning restore 3016
#pragma warning restore 8603
