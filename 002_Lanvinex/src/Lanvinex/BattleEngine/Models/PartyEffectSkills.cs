/*
 * Skills that act on a whole party: food, spirit, left and right party leader skills, and an array
 * of human skills.
 */
namespace Lanvinex.BattleEngine.Models
{
    public class PartyEffectSkills
    {
        public Skill Food { get; set; }
        public Skill Spirit { get; set; }
        public Skill LeftPartyLeaderSkill { get; set; }
        public Skill RightPartyLeaderSkill { get; set; }
        public Skill[] HumanSkills { get; set; }
    }
}
