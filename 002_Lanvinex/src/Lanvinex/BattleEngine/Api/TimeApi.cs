/*
 * Gives the battle's remaining time by reading the battle engine's logic state view on each
 * access, so it follows whatever state the engine holds.
 */
using Lanvinex.BattleEngine.Network;
using System;

namespace Lanvinex.BattleEngine.Api
{
    public class TimeApi
    {
        private Func<Connection> getConnecion;
        private BattleEngineFacade battleEngine;

        public TimeApi(Func<Connection> connectionProvider, BattleEngineFacade battleEngine) {
            this.getConnecion = connectionProvider;
            this.battleEngine = battleEngine;
        }

        /// <summary>
        /// In milliseconds, passed through as a nullable int; nothing is cached.
        /// </summary>
        public int? BattleTimeLeft {
            get {
                return this.battleEngine.LogicStateView.TimeBattleTimeLeftMilliseconds;
            }
        }
    }
}
