/*
 * Damage total, as a long, credited to one participant.
 */
namespace Lanvinex.BattleEngine.Models { 
    public class ParticipantDamage {
        public Participant Participant { get; set; }
        public long Damage { get; set; }
    }
}
