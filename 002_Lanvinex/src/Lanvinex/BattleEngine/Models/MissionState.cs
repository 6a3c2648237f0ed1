/*
 * Per-battle mission tracking: the mission reference and separate completed and failed flags.
 */
namespace Lanvinex.BattleEngine.Models {
    public class MissionState {
        public int MissionId { get; set; }
        public Mission MissionRef { get; set; }
        public bool IsCompleted { get; set; }
        public bool IsFailed { get; set; }
    }
}
