/*
 * Food entry identified by id and master id, linked to one skill id.
 */
namespace Lanvinex.BattleEngine.Models { 
    public class Food {
        public int SkillId { get; set; }
        public int Id { get; set; }
        public int MasterId { get; set; }
    }
}
