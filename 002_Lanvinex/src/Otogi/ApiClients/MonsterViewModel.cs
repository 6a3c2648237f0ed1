using Newtonsoft.Json;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetMonsterModel
    {
        [JsonProperty("UMonsterId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? UMonsterId { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static SetMonsterModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<SetMonsterModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class StatusViewModel
    {
        [JsonProperty("Critical", Required = Required.Always)]
        public int Critical { get; set; }

        [JsonProperty("Defence", Required = Required.Always)]
        public int Defence { get; set; }

        [JsonProperty("Heal", Required = Required.Always)]
        public int Heal { get; set; }

        [JsonProperty("Hp", Required = Required.Always)]
        public long Hp { get; set; }

        [JsonProperty("Magic", Required = Required.Always)]
        public int Magic { get; set; }

        [JsonProperty("Offence", Required = Required.Always)]
        public int Offence { get; set; }

        [JsonProperty("Speed", Required = Required.Always)]
        public int Speed { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static StatusViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<StatusViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UMonsterDetailUAccessoryViewModel
    {
        private Otogi.Models.MAccessory mAccessory;

        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("Fav", Required = Required.Always)]
        public bool Fav { get; set; }

        [JsonProperty("MAccessoryId", Required = Required.Always)]
        public int MAccessoryId { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UMonsterDetailUAccessoryViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UMonsterDetailUAccessoryViewModel>(data);
        }

        public Otogi.Models.MAccessory MAccessory
        {
            get
            {
                return this.mAccessory ?? (this.mAccessory = MasterDataManager.Instance.MAccessories[this.MAccessoryId]);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UMonsterDetailUWeaponViewModel
    {
        private Otogi.Models.MWeapon mWeapon;

        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("Equipped", Required = Required.Always)]
        public bool Equipped { get; set; }

        [JsonProperty("Fav", Required = Required.Always)]
        public bool Fav { get; set; }

        [JsonProperty("MWeaponId", Required = Required.Always)]
        public int MWeaponId { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UMonsterDetailUWeaponViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UMonsterDetailUWeaponViewModel>(data);
        }

        public Otogi.Models.MWeapon MWeapon
        {
            get
            {
                return this.mWeapon ?? (this.mWeapon = MasterDataManager.Instance.MWeapons[this.MWeaponId]);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UMonsterDetailUSkillViewModel
    {
        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("Equipped", Required = Required.Always)]
        public bool Equipped { get; set; }

        [JsonProperty("Fav", Required = Required.Always)]
        public bool Fav { get; set; }

        [JsonProperty("Level", Required = Required.Always)]
        public int Level { get; set; }

        [JsonProperty("SlotNo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? SlotNo { get; set; }

        [JsonProperty("MSkillId", Required = Required.Always)]
        public int MSkillId { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UMonsterDetailUSkillViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UMonsterDetailUSkillViewModel>(data);
        }

        public Otogi.Models.MSkill MSkill
        {
            get
            {
                return this.mSkill ?? (this.mSkill = MasterDataManager.Instance.MSkills[this.MSkillId]);
            }
        }

        private Otogi.Models.MSkill mSkill;
    }
}
