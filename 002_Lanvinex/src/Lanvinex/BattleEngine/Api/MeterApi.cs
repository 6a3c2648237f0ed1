/*
 * Exposes the battle meter's current value by reading it on each access from the engine's logic
 * state view.
 */
using Lanvinex.BattleEngine.Models;
using Lanvinex.BattleEngine.Network;
using System;

namespace Lanvinex.BattleEngine.Api
{
    public class MeterApi
    {
        private Func<Connection> getConnecion;
        private BattleEngineFacade battleEngine;

        public MeterApi(Func<Connection> connectionProvider, BattleEngineFacade battleEngine) {
            this.getConnecion = connectionProvider;
            this.battleEngine = battleEngine;
        }

        public long? MeterCurrentValue {
            get {
                // Returns null whenever the logic state view holds no meter value.
                return this.battleEngine.LogicStateView.MeterCurrentValue;
            }
        }
    }
}
