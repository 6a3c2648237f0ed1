using Otogi.Models;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UMonsterDetailViewModel
    {
        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("Fav", Required = Required.Always)]
        public bool Fav { get; set; }

        [JsonProperty("InsideParty", Required = Required.Always)]
        public bool InsideParty { get; set; }

        [JsonProperty("InsidePartyPreset", Required = Required.Always)]
        public bool InsidePartyPreset { get; set; }

        [JsonProperty("Level", Required = Required.Always)]
        public int Level { get; set; }

        [JsonProperty("TotalExp", Required = Required.Always)]
        public int TotalExp { get; set; }

        [JsonProperty("CurrentExp", Required = Required.Always)]
        public int CurrentExp { get; set; }

        [JsonProperty("NextExp", Required = Required.Always)]
        public int NextExp { get; set; }

        [JsonProperty("DisplayEvolutionLevel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? DisplayEvolutionLevel { get; set; }

        [JsonProperty("MMonsterId", Required = Required.Always)]
        public int MMonsterId { get; set; }

        [JsonProperty("Status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StatusViewModel Status { get; set; }

        [JsonProperty("UAccessory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UMonsterDetailUAccessoryViewModel UAccessory { get; set; }

        [JsonProperty("UWeapon", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UMonsterDetailUWeaponViewModel UWeapon { get; set; }

        [JsonProperty("Native", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UMonsterDetailUSkillViewModel Native { get; set; }

        [JsonProperty("Sub1", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UMonsterDetailUSkillViewModel Sub1 { get; set; }

        [JsonProperty("Sub2", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UMonsterDetailUSkillViewModel Sub2 { get; set; }

        [JsonProperty("Sub3", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UMonsterDetailUSkillViewModel Sub3 { get; set; }

        [JsonProperty("IsHelper", Required = Required.Always)]
        public bool IsHelper { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static UMonsterDetailViewModel FromJson(string data)
        {
            return JsonConvert.DeserializeObject<UMonsterDetailViewModel>(data);
        }

        public MMonster MMonster
        {
            get
            {
                Otogi.Models.MMonster result;
                if ((result = this.mMonster) == null)
                {
                    result = (this.mMonster = MasterDataManager.Instance.MMonsters[this.MMonsterId]);
                }
                return result;
            }
        }

        public UMonsterDetailUSkillViewModel[] GetUSkills()
        {
            UMonsterDetailUSkillViewModel[] result;
            if ((result = this.uSkills) == null)
            {
                result = (this.uSkills = new UMonsterDetailUSkillViewModel[]
                {
                    this.Native,
                    this.Sub1,
                    this.Sub2,
                    this.Sub3
                });
            }
            return result;
        }

        public UMonsterDetailUSkillViewModel[] GetSubUSkills()
        {
            return this.GetUSkills().Skip(1).ToArray<UMonsterDetailUSkillViewModel>();
        }

        public UMonsterDetailUSkillViewModel GetSkillBySlotNo(int skillSlotNo)
        {
            switch (skillSlotNo)
            {
                case 0:
                    return this.Native;
                case 1:
                    return this.Sub1;
                case 2:
                    return this.Sub2;
                case 3:
                    return this.Sub3;
                default:
                    throw new InvalidOperationException();
            }
        }

        private Otogi.Models.MMonster mMonster;

        private UMonsterDetailUSkillViewModel[] uSkills;
    }
}
