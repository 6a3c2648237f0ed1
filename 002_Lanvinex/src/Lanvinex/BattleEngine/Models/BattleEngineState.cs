/*
 * Mutable snapshot of a running battle. It holds the wave and turn numbers, the current wave,
 * player party, items, missions, chain levels, spirit and human states, raid participant counts,
 * elapsed battle time, revival and continuation flags, and connected monsters grouped under an
 * integer key.
 */
using System.Collections.Generic;

namespace Lanvinex.BattleEngine.Models {
    public class BattleEngineState {
        public int CurrentWaveNumber { get; set; }
        public int CurrentTurnNumber { get; set; }
        public WaveState CurrentWave { get; set; }
        public MonsterState[] PlayerParty { get; set; }
        public ItemState[] Items { get; set; }
        public MissionState[] Missions { get; set; }
        public int BattleTimeMilliseconds { get; set; }
        public bool IsFreeRevivalUsed { get; set; }
        public bool IsContinuation { get; set; }
        public string BackgroundMusicUri { get; set; }
        public int RaidMaxParticipants { get; set; }
        public int RaidParticipants { get; set; }
        public ChainLevel[] ChainLevels { get; set; }
        public MonsterState Spirit { get; set; }
        public MonsterState Human { get; set; }
        public Dictionary<int, List<ConnectedMonster>> ConnectedMonsters { get; set; }

        /// <summary>
        /// Starts the wave as a new WaveState, the collections as empty arrays and an empty
        /// dictionary, so callers can iterate at once without null checks. Spirit, Human and
        /// BackgroundMusicUri are left null.
        /// </summary>
        public BattleEngineState() {
            this.CurrentWave = new WaveState();
            this.ConnectedMonsters = new Dictionary<int, List<ConnectedMonster>>();
            this.ChainLevels = new ChainLevel[] { };
            this.Items = new ItemState[] { };
            this.PlayerParty = new MonsterState[] { };
            this.Missions = new MissionState[] { };
        }
    }
}
