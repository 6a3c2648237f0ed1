/*
 * Point counter of one chain level, with its maximum and a ready flag.
 */
namespace Lanvinex.BattleEngine.Models {
    public class ChainLevel {
        public int Level { get; set; }
        public int MaxPoints { get; set; }
        public int CurrentPoints { get; set; }
        public bool IsReady { get; set; }
    }
}
