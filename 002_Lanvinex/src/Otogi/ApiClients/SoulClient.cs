namespace Otogi.ApiClients {
    using System = global::System;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class HumanViewModel
        {
            [Newtonsoft.Json.JsonProperty("TutorialStatus", Required = Newtonsoft.Json.Required.Always)]
            public Constant.SoulTutorialStatus TutorialStatus { get; set; } = default(Constant.SoulTutorialStatus);

            [Newtonsoft.Json.JsonProperty("MaxSouls", Required = Newtonsoft.Json.Required.Always)]
            public int MaxSouls { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("EquippedSouls", Required = Newtonsoft.Json.Required.Always)]
            public System.Collections.Generic.List<EquippedSoul> EquippedSouls { get; set; } = default(System.Collections.Generic.List<EquippedSoul>);

            [Newtonsoft.Json.JsonProperty("TrainingTicketMItemId", Required = Newtonsoft.Json.Required.Always)]
            public int TrainingTicketMItemId { get; set; } = default(int);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static HumanViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<HumanViewModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class EquippedSoul
        {
            [Newtonsoft.Json.JsonProperty("Position", Required = Newtonsoft.Json.Required.Always)]
            public int Position { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("MSkillId", Required = Newtonsoft.Json.Required.Always)]
            public int MSkillId { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("SlotRank", Required = Newtonsoft.Json.Required.Always)]
            public SlotRank SlotRank { get; set; } = default(SlotRank);

            [Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Always)]
            public SoulStatusViewModel Status { get; set; }


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static EquippedSoul FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<EquippedSoul>(data);
            }
        }
    
        /// <summary>
        /// 訓練所情報
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class TrainingRoomViewModel
        {
            [Newtonsoft.Json.JsonProperty("Trainers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.List<SoulTrainerViewModel> Trainers { get; set; } = default(System.Collections.Generic.List<SoulTrainerViewModel>);

            [Newtonsoft.Json.JsonProperty("GrowingSoul", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public GrowingSoulViewModel GrowingSoul { get; set; }


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static TrainingRoomViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<TrainingRoomViewModel>(data);
            }
        }
    
        /// <summary>
        /// 訓練所に配属されている指導者
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class SoulTrainerViewModel
        {
            private string name;
            /// <summary>
            /// 指導者ID
            /// </summary>
            [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
            public int Id { get; set; } = default(int);

            /// <summary>
            /// 指導者名
            /// </summary>
            [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string Name {
                get { return name; }
                set {
                    try {
                        var json = Newtonsoft.Json.Linq.JObject.Parse(value);
                        name = (string)json[Global.Environment.Language];
                    } catch {
                        name = value;
                    }
                }
            }

            /// <summary>
            /// 表示順
            /// </summary>
            [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
            public int Order { get; set; } = default(int);

            /// <summary>
            /// 指導者の担当する育成経験値のマスターアイテムID
            /// </summary>
            [Newtonsoft.Json.JsonProperty("TicketMItemId", Required = Newtonsoft.Json.Required.Always)]
            public int TicketMItemId { get; set; } = default(int);

            /// <summary>
            /// 所持数
            /// </summary>
            [Newtonsoft.Json.JsonProperty("TicketStock", Required = Newtonsoft.Json.Required.Always)]
            public int TicketStock { get; set; } = default(int);

            /// <summary>
            /// 最大使用可能枚数
            /// </summary>
            [Newtonsoft.Json.JsonProperty("MaxUseCount", Required = Newtonsoft.Json.Required.Always)]
            public int MaxUseCount { get; set; } = default(int);

            /// <summary>
            /// 各ステータスが上げられるようになる閾値のフラグ
            /// </summary>
            [Newtonsoft.Json.JsonProperty("StatusFlags", Required = Newtonsoft.Json.Required.Always)]
            public Constant.SoulStatusFlags StatusFlags { get; set; } = default(Constant.SoulStatusFlags);

            /// <summary>
            /// 追加で上げられるようになるステータスの伸び幅
            /// </summary>
            [Newtonsoft.Json.JsonProperty("AdditionalBolsterLimit", Required = Newtonsoft.Json.Required.Always)]
            public int AdditionalBolsterLimit { get; set; } = default(int);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static SoulTrainerViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<SoulTrainerViewModel>(data);
            }
        }
    
        /// <summary>
        /// 現在訓練中の武将
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class GrowingSoulViewModel
        {
            /// <summary>
            /// 残りの育成穴埋め使用可能回数
            /// </summary>
            [Newtonsoft.Json.JsonProperty("BolsterTimesLeft", Required = Newtonsoft.Json.Required.Always)]
            public int BolsterTimesLeft { get; set; } = default(int);

            /// <summary>
            /// 現在のステータス
            /// </summary>
            [Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public SoulStatusViewModel Status { get; set; }

            /// <summary>
            /// 上限まで上げ切った場合のステータス
            /// </summary>
            [Newtonsoft.Json.JsonProperty("MaxStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public SoulStatusViewModel MaxStatus { get; set; }

            [Newtonsoft.Json.JsonProperty("ExpectedSkillRank", Required = Newtonsoft.Json.Required.Always)]
            public SlotRank ExpectedSkillRank { get; set; } = default(SlotRank);

            /// <summary>
            /// 育成フェーズ
            /// </summary>
            [Newtonsoft.Json.JsonProperty("CurrentPhase", Required = Newtonsoft.Json.Required.Always)]
            public Constant.GrowingSoulPhase CurrentPhase { get; set; } = default(Constant.GrowingSoulPhase);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static GrowingSoulViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<GrowingSoulViewModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class UpdateTutorialStatusModel
        {
            [Newtonsoft.Json.JsonProperty("NewStatus", Required = Newtonsoft.Json.Required.Always)]
            public Constant.SoulTutorialStatus NewStatus { get; set; } = default(Constant.SoulTutorialStatus);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static UpdateTutorialStatusModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateTutorialStatusModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class TrainHumanModel
        {
            [Newtonsoft.Json.JsonProperty("TrainerId", Required = Newtonsoft.Json.Required.Always)]
            public int TrainerId { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("TrainingQuantity", Required = Newtonsoft.Json.Required.Always)]
            public int TrainingQuantity { get; set; } = default(int);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static TrainHumanModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<TrainHumanModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class TrainHumanResultViewModel
        {
            [Newtonsoft.Json.JsonProperty("StatusBeforeTraining", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public SoulStatusViewModel StatusBeforeTraining { get; set; }

            [Newtonsoft.Json.JsonProperty("StatusAfterTraining", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public SoulStatusViewModel StatusAfterTraining { get; set; }

            [Newtonsoft.Json.JsonProperty("IsGreatSuccess", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? IsGreatSuccess { get; set; }

            [Newtonsoft.Json.JsonProperty("NewRareTrainers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.List<RareTrainerViewModel> NewRareTrainers { get; set; } = default(System.Collections.Generic.List<RareTrainerViewModel>);

            [Newtonsoft.Json.JsonProperty("AdditionalBolsterLimit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? AdditionalBolsterLimit { get; set; }


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static TrainHumanResultViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<TrainHumanResultViewModel>(data);
            }
        }
    
        /// <summary>
        /// レア訓練結果
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class RareTrainerViewModel
        {
            /// <summary>
            /// 訓練していくれた武将のID
            /// </summary>
            [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
            public int Id { get; set; } = default(int);

            /// <summary>
            /// 訓練していくれた武将の名前
            /// </summary>
            [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string Name { get; set; } = default(string);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static RareTrainerViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<RareTrainerViewModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class StartSoulTransformationResultViewModel
        {
            [Newtonsoft.Json.JsonProperty("IsSkillSelectionRequired", Required = Newtonsoft.Json.Required.Always)]
            public bool IsSkillSelectionRequired { get; set; } = default(bool);

            [Newtonsoft.Json.JsonProperty("ReceviedSoul", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public SoulViewModel ReceviedSoul { get; set; }

            [Newtonsoft.Json.JsonProperty("PossibleSkills", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.List<PossibleSoulSkillViewModel> PossibleSkills { get; set; } = default(System.Collections.Generic.List<PossibleSoulSkillViewModel>);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static StartSoulTransformationResultViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<StartSoulTransformationResultViewModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class PossibleSoulSkillViewModel
        {
            [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
            public int Order { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("MSkillId", Required = Newtonsoft.Json.Required.Always)]
            public int MSkillId { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("SlotRank", Required = Newtonsoft.Json.Required.Always)]
            public SlotRank SlotRank { get; set; } = default(SlotRank);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static PossibleSoulSkillViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<PossibleSoulSkillViewModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class TransformSelectSkillModel
        {
            [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
            public int Order { get; set; } = default(int);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static TransformSelectSkillModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<TransformSelectSkillModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class EquipSoulModel
        {
            [Newtonsoft.Json.JsonProperty("Position", Required = Newtonsoft.Json.Required.Always)]
            public int Position { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("USoulId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? USoulId { get; set; }


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static EquipSoulModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<EquipSoulModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class SoulViewModel
        {
            [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
            public int Id { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public SoulStatusViewModel Status { get; set; }

            [Newtonsoft.Json.JsonProperty("MSkillId", Required = Newtonsoft.Json.Required.Always)]
            public int MSkillId { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("SlotRank", Required = Newtonsoft.Json.Required.Always)]
            public SlotRank SlotRank { get; set; } = default(SlotRank);

            [Newtonsoft.Json.JsonProperty("IsEquipped", Required = Newtonsoft.Json.Required.Always)]
            public bool IsEquipped { get; set; } = default(bool);

            [Newtonsoft.Json.JsonProperty("Fav", Required = Newtonsoft.Json.Required.Always)]
            public bool Fav { get; set; } = default(bool);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static SoulViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<SoulViewModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class ExchangeSoulsModel
        {
            [Newtonsoft.Json.JsonProperty("USoulId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.List<int> USoulId { get; set; } = default(System.Collections.Generic.List<int>);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static ExchangeSoulsModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ExchangeSoulsModel>(data);
            }
        }
    
        /// <summary>
        /// Receive commissions charge of exchanging souls to item
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class SoulExchangeResultViewModel
        {
            [Newtonsoft.Json.JsonProperty("ReceivedItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.List<ReceivedItem2> ReceivedItems { get; set; } = default(System.Collections.Generic.List<ReceivedItem2>);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static SoulExchangeResultViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<SoulExchangeResultViewModel>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class ReceivedItem2
        {
            [Newtonsoft.Json.JsonProperty("ItemId", Required = Newtonsoft.Json.Required.Always)]
            public int ItemId { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("ItemType", Required = Newtonsoft.Json.Required.Always)]
            public ItemType ItemType { get; set; } = default(ItemType);

            [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
            public int Quantity { get; set; } = default(int);


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static ReceivedItem2 FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ReceivedItem2>(data);
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
        public class WorldViewModel
        {
            [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
            public int Id { get; set; } = default(int);

            [Newtonsoft.Json.JsonProperty("WorldType", Required = Newtonsoft.Json.Required.Always)]
            public WorldTypes WorldType { get; set; } = default(WorldTypes);

            [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string Name { get; set; } = default(string);

            [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string Description { get; set; } = default(string);

            [Newtonsoft.Json.JsonProperty("DisplayPattern", Required = Newtonsoft.Json.Required.Always)]
            public WorldDisplayPatterns DisplayPattern { get; set; } = default(WorldDisplayPatterns);

            [Newtonsoft.Json.JsonProperty("Locations", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.List<LocationInfoViewModel> Locations { get; set; } = default(System.Collections.Generic.List<LocationInfoViewModel>);

            [Newtonsoft.Json.JsonProperty("Event", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public EventInfoViewModel Event { get; set; }


            public string ToJson() {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }

            public static WorldViewModel FromJson(string data) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<WorldViewModel>(data);
            }
        }

    /// <summary>
    /// The location's data for world view.
    /// Contains location's name and missions.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LocationInfoViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; } = default(int);

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; } = default(string);

        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; } = default(string);

        [Newtonsoft.Json.JsonProperty("HasCampaign", Required = Newtonsoft.Json.Required.Always)]
        public bool HasCampaign { get; set; } = default(bool);

        [Newtonsoft.Json.JsonProperty("RequiredItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<LocationKey> RequiredItems { get; set; } = default(System.Collections.Generic.List<LocationKey>);

        [Newtonsoft.Json.JsonProperty("IsNew", Required = Newtonsoft.Json.Required.Always)]
        public bool IsNew { get; set; } = default(bool);

        [Newtonsoft.Json.JsonProperty("AreAllMissionsComplete", Required = Newtonsoft.Json.Required.Always)]
        public bool AreAllMissionsComplete { get; set; } = default(bool);

        [Newtonsoft.Json.JsonProperty("IsUnlocked", Required = Newtonsoft.Json.Required.Always)]
        public bool IsUnlocked { get; set; } = default(bool);


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static LocationInfoViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LocationInfoViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LocationKey
    {
        [Newtonsoft.Json.JsonProperty("MItemId", Required = Newtonsoft.Json.Required.Always)]
        public int MItemId { get; set; } = default(int);

        [Newtonsoft.Json.JsonProperty("Stock", Required = Newtonsoft.Json.Required.Always)]
        public int Stock { get; set; } = default(int);


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static LocationKey FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LocationKey>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class EventInfoViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; } = default(int);

        [Newtonsoft.Json.JsonProperty("EventType", Required = Newtonsoft.Json.Required.Always)]
        public EventTypes EventType { get; set; } = default(EventTypes);

        [Newtonsoft.Json.JsonProperty("StartDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime StartDate { get; set; } = default(System.DateTime);

        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime EndDate { get; set; } = default(System.DateTime);

        [Newtonsoft.Json.JsonProperty("ExchangeEndDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? ExchangeEndDate { get; set; }

        [Newtonsoft.Json.JsonProperty("DayOfWeek", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DayOfWeek? DayOfWeek { get; set; }

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; } = default(string);

        [Newtonsoft.Json.JsonProperty("ShowLandingPage", Required = Newtonsoft.Json.Required.Always)]
        public bool ShowLandingPage { get; set; } = default(bool);

        [Newtonsoft.Json.JsonProperty("BannerResourceUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BannerResourceUri { get; set; } = default(string);

        [Newtonsoft.Json.JsonProperty("Currency", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<int> Currency { get; set; } = default(System.Collections.Generic.List<int>);

        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Always)]
        public int Order { get; set; } = default(int);

        [Newtonsoft.Json.JsonProperty("HasUsersCollaborationMissions", Required = Newtonsoft.Json.Required.Always)]
        public bool HasUsersCollaborationMissions { get; set; } = default(bool);

        [Newtonsoft.Json.JsonProperty("HasVoteEvent", Required = Newtonsoft.Json.Required.Always)]
        public bool HasVoteEvent { get; set; } = default(bool);


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static EventInfoViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EventInfoViewModel>(data);
        }
    }

    /// <summary>
    /// The location's list page's data for world view.
    /// Contains location's name and missions.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LocationViewModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; } = default(int);

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; } = default(string);

        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; } = default(string);

        [Newtonsoft.Json.JsonProperty("Quests", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<QuestViewModel> Quests { get; set; } = default(System.Collections.Generic.List<QuestViewModel>);

        [Newtonsoft.Json.JsonProperty("IsUnlocked", Required = Newtonsoft.Json.Required.Always)]
        public bool IsUnlocked { get; set; } = default(bool);


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static LocationViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LocationViewModel>(data);
        }
    }
}
