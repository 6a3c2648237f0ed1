/*
 * Named participant identified by id, with its leader monster's id.
 */
namespace Lanvinex.BattleEngine.Models { 
    public class Participant {
        public int Id { get; set; }
        public string Name { get; set; }
        public int LeaderMonsterId { get; set; }
    }
}
