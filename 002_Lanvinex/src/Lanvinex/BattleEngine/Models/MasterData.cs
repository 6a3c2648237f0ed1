/*
 * Lookup tables keyed by integer id for skills, skill effects, player and enemy monsters, items,
 * spirits, humans, missions, generic monsters and generic effects, plus one Food entry. Beyond the
 * tables in BattleMasterData it adds SkillEffects, GenericMonsters and GenericEffects.
 */
using System.Collections.Generic;

namespace Lanvinex.BattleEngine.Models {
    public class MasterData {
        public Dictionary<int, Skill> Skills { get; set; }
        public Dictionary<int, SkillEffect> SkillEffects { get; set; }
        public Dictionary<int, Monster> PlayerMonsters { get; set; }
        public Dictionary<int, Monster> EnemyMonsters { get; set; }
        public Dictionary<int, Item> Items { get; set; }
        public Dictionary<int, Monster> Spirits { get; set; }
        public Dictionary<int, Monster> Human { get; set; }
        public Dictionary<int, Mission> Missions { get; set; }
        public Food Food { get; set; }
        public Dictionary<int, Monster> GenericMonsters { get; set; }
        public Dictionary<int, SkillEffect> GenericEffects { get; set; }

        /// <summary>
        /// Creates all ten dictionaries empty, so lookups and inserts work as soon as the object
        /// exists. Food is the only member left null.
        /// </summary>
        public MasterData() {
            this.Skills = new Dictionary<int, Skill>();
            this.SkillEffects = new Dictionary<int, SkillEffect>();
            this.PlayerMonsters = new Dictionary<int, Monster>();
            this.EnemyMonsters = new Dictionary<int, Monster>();
            this.Items = new Dictionary<int, Item>();
            this.Spirits = new Dictionary<int, Monster>();
            this.Human = new Dictionary<int, Monster>();
            this.Missions = new Dictionary<int, Mission>();
            this.GenericMonsters = new Dictionary<int, Monster>();
            this.GenericEffects = new Dictionary<int, SkillEffect>();
        }
    }
}
