/*
 * Extends Status with current HP as a long and as an integer percentage.
 */
namespace Lanvinex.BattleEngine.Models {
    public class MonsterStatusState : Status {
        public long CurrentHP { get; set; }
        public int CurrentHPPercent { get; set; }
    }
}
