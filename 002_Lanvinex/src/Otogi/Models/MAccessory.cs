/*
 * Master-data models that Newtonsoft.Json fills from short JSON keys. MAccessory's name and
 * description may arrive either as plain text or as a JSON object holding one string per language,
 * and their setters keep only the entry for Global.Environment.Language. LevelStatus holds a
 * minimum and a maximum value for each stat.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Otogi.ApiClients;
using System;
using System.ComponentModel;

namespace Otogi.Models
{
    [Serializable]
    public abstract class MasterModelBase
    {
        /// <summary>
        /// Shared by every master model, so subclasses get the "id" key without declaring it.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }
    }

    public class MAccessory : MasterModelBase, IHasName, IHasDescription
    {
        /// <summary>
        /// Nullable, so an absent or null "rmid" stays null instead of becoming 0.
        /// </summary>
        [JsonProperty(PropertyName = "rmid")]
        public int? RootMonsterId { get; set; }

        private string description;
        [JsonProperty(PropertyName = "d")]
        public string Description
        {
            get { return description; }
            // The language is read when the value is assigned, so a later change of
            // Global.Environment.Language does not re-translate a value already stored.
            set
            {
                try
                {
                    // For example, with {"ja":"剣","en":"Sword"} and Language "en", the stored text
                    // is "Sword"; a missing language key yields null.
                    var obj = JObject.Parse(value);
                    this.description = (string)obj[Global.Environment.Language];
                }
                catch
                {
                    // Any exception lands here, so text that is not a JSON object, such as
                    // "Sword", is stored unchanged, as is a value whose language entry cannot
                    // convert to a string.
                    this.description = value;
                }
            }
        }


        private string name;
        [JsonProperty(PropertyName = "n")]
        public string Name
        {
            get { return name; }
            // Same language-selection rules as Description, including the raw fallback when
            // parsing or conversion throws.
            set
            {
                try
                {
                    var obj = JObject.Parse(value);
                    this.name = (string)obj[Global.Environment.Language];
                }
                catch
                {
                    this.name = value;
                }
            }
        }

        [JsonProperty(PropertyName = "sp")]
        public int SellPrice { get; set; }

        [JsonProperty(PropertyName = "s")]
        public StatusViewModel Status { get; set; }

        [JsonProperty(PropertyName = "rg")]
        public ResistGroup ResistGroup { get; set; }

        [JsonProperty(PropertyName = "r")]
        public Rarity Rarity { get; set; }
    }

    /// <summary>
    /// Each stat is a pair read from keys prefixed "mi" (minimum) and "ma" (maximum); values are
    /// stored as given.
    /// </summary>
    public class LevelStatus
    {
        /// <summary>
        /// int32: 武器最大会心値
        /// </summary>
        [JsonProperty(PropertyName = "macr")]
        public int MaxCritical { get; set; }
        /// <summary>
        /// int32: 武器最大防御値
        /// </summary>
        [JsonProperty(PropertyName = "mad")]
        public int MaxDefence { get; set; }
        /// <summary>
        /// int32: 武器最大回復値
        /// </summary>
        [JsonProperty(PropertyName = "mah")]
        public int MaxHeal { get; set; }
        /// <summary>
        /// int32: 武器最大HP
        /// </summary>
        [JsonProperty(PropertyName = "mahp")]
        public int MaxHp { get; set; }
        /// <summary>
        /// int32: 武器最大魔力値
        /// </summary>
        [JsonProperty(PropertyName = "mam")]
        public int MaxMagic { get; set; }
        /// <summary>
        /// int32: 武器最大攻撃力
        /// </summary>
        [JsonProperty(PropertyName = "mao")]
        public int MaxOffence { get; set; }
        /// <summary>
        /// int32: 武器最大素早さ
        /// </summary>
        [JsonProperty(PropertyName = "masp")]
        public int MaxSpeed { get; set; }
        /// <summary>
        /// int32: 武器最少会心値
        /// </summary>
        [JsonProperty(PropertyName = "micr")]
        public int MinCritical { get; set; }
        /// <summary>
        /// int32: 武器最少防御値
        /// </summary>
        [JsonProperty(PropertyName = "mid")]
        public int MinDefence { get; set; }
        /// <summary>
        /// int32: 武器最少回復値
        /// </summary>
        [JsonProperty(PropertyName = "mih")]
        public int MinHeal { get; set; }
        /// <summary>
        /// int32: 武器最少HP
        /// </summary>
        [JsonProperty(PropertyName = "mihp")]
        public int MinHp { get; set; }
        /// <summary>
        /// int32: 武器最少魔力値
        /// </summary>
        [JsonProperty(PropertyName = "mim")]
        public int MinMagic { get; set; }
        /// <summary>
        /// int32: 武器最少攻撃力
        /// </summary>
        [JsonProperty(PropertyName = "mio")]
        public int MinOffence { get; set; }
        /// <summary>
        /// int32: 武器最少素早さ
        /// </summary>
        [JsonProperty(PropertyName = "misp")]
        public int MinSpeed { get; set; }
    }
}
