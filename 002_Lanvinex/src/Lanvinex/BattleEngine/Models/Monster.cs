/*
 * Master definition of a monster: ids, name, level, model ids, player or support flags, position,
 * type, base Status, flags, attribute, skill and leader-skill ids, loot, weapon category, rarity
 * and parts. Nothing here initialises the arrays, so they stay null until set.
 */
namespace Lanvinex.BattleEngine.Models {
    public class Monster {
        public int Id { get; set; }
        public int MasterId { get; set; }
        public string Name { get; set; }
        public int Level { get; set; }
        public string ModelId { get; set; }
        public string BaseModelId { get; set; }
        public bool IsPlayer { get; set; }
        public MonsterPosition Position { get; set; }
        public MonsterTypes Type { get; set; }
        public bool IsSupport { get; set; }
        public Status Status { get; set; }
        public MonsterFlags Flags { get; set; }
        public string EffectName { get; set; }
        public Attribute Attribute { get; set; }
        public string CustomAttributeIconResourceName { get; set; }
        /// <summary>
        /// Skills are referenced here by id, not held as Skill objects.
        /// </summary>
        public int[] SkillIds { get; set; }
        public int[] LeaderSkillIds { get; set; }
        public Loot[] Loot { get; set; }
        public WeaponCategory WeaponCategory { get; set; }
        public bool HasStealableLoot { get; set; }
        public Rarity Rarity { get; set; }
        public MonsterPart[] Parts { get; set; }
    }
}
