/*
 * Holds battle master data as dictionaries keyed by integer id, one each for skills, player
 * monsters, enemy monsters, items, spirits, humans and missions, plus a single Food entry. No
 * constructor sets them, so each dictionary stays null until assigned.
 */
using System.Collections.Generic;
using Lanvinex.BattleEngine.Models;

namespace Lanvinex.BattleEngine {
    public class BattleMasterData {
        public Dictionary<int, Skill> Skills { get; set; }
        public Dictionary<int, Monster> PlayerMonsters { get; set; }
        public Dictionary<int, Monster> EnemyMonsters { get; set; }
        public Dictionary<int, Item> Items { get; set; }
        public Dictionary<int, Monster> Spirits { get; set; }
        public Dictionary<int, Monster> Human { get; set; }
        public Dictionary<int, Mission> Missions { get; set; }
        public Food Food { get; set; }
    }
}
