/*
 * Master record of an item: its ids, display name, the skill id it uses, and its stock.
 */
namespace Lanvinex.BattleEngine.Models {
    public class Item {
        public int Id { get; set; }
        public int MasterId { get; set; }
        public string Name { get; set; }
        public int SkillId { get; set; }
        public int Stock { get; set; }
    }
}
