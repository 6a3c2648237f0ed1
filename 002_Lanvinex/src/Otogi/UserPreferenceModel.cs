/*
 * Holds user preferences as strings for JSON serialization with Newtonsoft.Json, plus a lazily
 * parsed view of the item and food use history, which is stored as a nested JSON string.
 */
using UnityEngine;
using Newtonsoft.Json;
namespace Otogi
{
    public class UserPreferenceModel
    {
        public string Monster { get; set; }
        public string Weapon { get; set; }
        public string Accessory { get; set; }
        public string Skill { get; set; }
        public string SelectedPartyIndex { get; set; }
        public string AdvSkip { get; set; }
        public string Friend { get; set; }
        public string Spirit { get; set; }
        public string Battle { get; set; }
        public string HasViewedDungeon { get; set; }
        public string MapPreferences { get; set; }
        public string IsDiceRollSpeedUp { get; set; }
        public string HasViewedParty { get; set; }
        public string HasViewedStory { get; set; }
        public string HasViewedCharacterList { get; set; }
        public string HasViewedSkill { get; set; }
        public string HasViewedWorkshop { get; set; }
        public string HasViewedMission { get; set; }
        public string HasViewedAcademy { get; set; }
        public string HasViewedBattle { get; set; }
        public string HasViewedPVP { get; set; }
        public string HasSeenCarryOverScreen { get; set; }

        [JsonProperty("BattleStamps")]
        public string BattleStamps { get; set; }
        /// <summary>
        /// The JSON key ItemFoodUseHistory maps to this raw string, which is itself JSON and is
        /// parsed by ItemFoodUseHistoryObject.
        /// </summary>
        [JsonProperty("ItemFoodUseHistory")]
        public string ItemFoodUseHistoryJson { get; set; }

        ItemFoodUseHistoryModel itemFoodUseHistory;
        public ItemFoodUseHistoryModel ItemFoodUseHistoryObject
        {
            get 
            {
                // A null or empty string returns null without reading or filling the cache.
                if(string.IsNullOrEmpty(ItemFoodUseHistoryJson) == true)
                {
                    return null;
                }
                // Parses on the first non-empty read and caches the result; later reads return the
                // cached object even if ItemFoodUseHistoryJson has since been set to a different
                // non-empty string.
                return itemFoodUseHistory ?? (itemFoodUseHistory = JsonConvert.DeserializeObject<ItemFoodUseHistoryModel>(ItemFoodUseHistoryJson));
            }
        }
      
        /// <summary>
        /// Target shape for the nested JSON string: two integer arrays.
        /// </summary>
        public class ItemFoodUseHistoryModel
        {
            public int[] Item { get; set; }
            public int[] Food { get; set; }
        }

        public string IsSaveMonsterFilter { get; set; }
        public string MonsterFilter { get; set; }
    }
}
