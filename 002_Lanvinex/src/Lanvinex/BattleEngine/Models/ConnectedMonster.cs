/*
 * Pairs a monster state with the type of its connection.
 */
namespace Lanvinex.BattleEngine.Models {
    public class ConnectedMonster {
        public MonsterConnectionType ConnectionType { get; set; }
        public MonsterState Monster { get; set; }
    }
}
