/*
 * Per-battle skill state; this partial declaration holds its cooltime in milliseconds.
 */
namespace Lanvinex.BattleEngine.Models {
    public partial class SkillState {
        public int CooltimeMilliseconds { get; set; }
    }
}
