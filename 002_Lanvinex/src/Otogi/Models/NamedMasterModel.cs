using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Otogi.Models
{
    /// <summary>
    /// A master model with a name and a description; each given either as text or as a JSON object of texts by language, as MAccessory reads them.
    /// </summary>
    public abstract class NamedMasterModel : MasterModelBase, IHasName, IHasDescription
    {
        private string name;
        private string description;

        [JsonProperty(PropertyName = "n")]
        public string Name
        {
            get { return name; }
            set { name = InLanguage(value); }
        }

        [JsonProperty(PropertyName = "d")]
        public string Description
        {
            get { return description; }
            set { description = InLanguage(value); }
        }

        private static string InLanguage(string value)
        {
            try
            {
                return (string)JObject.Parse(value)[Global.Environment.Language];
            }
            catch
            {
                return value;
            }
        }
    }
}
