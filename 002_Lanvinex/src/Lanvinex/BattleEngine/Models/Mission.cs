/*
 * Master mission record: id, name and a completion flag.
 */
namespace Lanvinex.BattleEngine.Models {
    public class Mission {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsCompleted { get; set; }
    }
}
