/*
 * Loot entry identified by id, with its box type.
 */
namespace Lanvinex.BattleEngine.Models {
    public class Loot {
        public int Id { get; set; }
        public BoxType BoxType { get; set; }
    }
}
