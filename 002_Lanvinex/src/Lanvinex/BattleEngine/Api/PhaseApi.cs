/*
 * Exposes the time left in the current phase turn, read on each access from the engine's logic
 * state view.
 */
using Lanvinex.BattleEngine.Models;
using Lanvinex.BattleEngine.Network;
using System;

namespace Lanvinex.BattleEngine.Api
{
    public class PhaseApi
    {
        private Func<Connection> getConnecion;
        private BattleEngineFacade battleEngine;

        public PhaseApi(Func<Connection> connectionProvider, BattleEngineFacade battleEngine) {
            this.getConnecion = connectionProvider;
            this.battleEngine = battleEngine;
        }

        public int? TurnTimeLeftMilliseconds {
            get {
                // Returns null whenever the logic state view holds no phase turn time.
                return this.battleEngine.LogicStateView.PhaseTurnTimeLeftMilliseconds;
            }
        }
    }
}
