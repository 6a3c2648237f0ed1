/*
 * Named part of a monster, with the effect resource name it uses.
 */
namespace Lanvinex.BattleEngine.Models {
    public class MonsterPart {
        public int Id { get; set; }
        public string Name { get; set; }
        public string EffectResourceName { get; set; }
    }
}
