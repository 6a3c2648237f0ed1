/*
 * Exposes the time left in the current raid turn, read on each access from the engine's logic
 * state view.
 */
using Lanvinex.BattleEngine.Models;
using Lanvinex.BattleEngine.Network;
using System;

namespace Lanvinex.BattleEngine.Api
{
    public class RaidApi
    {
        private Func<Connection> getConnecion;
        private BattleEngineFacade battleEngine;

        public RaidApi(Func<Connection> connectionProvider, BattleEngineFacade battleEngine) {
            this.getConnecion = connectionProvider;
            this.battleEngine = battleEngine;
        }

        public int? TurnTimeLeftMilliseconds {
            get {
                // Read from the raid value, which is separate from PhaseApi's turn timer; returns
                // null whenever the logic state view holds no raid turn time.
                return this.battleEngine.LogicStateView.RaidTurnTimeLeftMilliseconds;
            }
        }
    }
}
