namespace Lanvinex.BattleEngine.Models {
    public class SkillState {
        public int EntityId { get; set; }
        public int SkillId { get; set; }
        public Skill SkillRef { get; set; }
        public bool IsReady { get; set; }
        public int CooltimeProgress { get; set; }
        public int CurrentCooltimeMilliseconds { get; set; }
        public int CooltimeMilliseconds { get; set; }
    }
}
