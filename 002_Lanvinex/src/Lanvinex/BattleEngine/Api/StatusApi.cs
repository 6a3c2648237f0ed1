/*
 * Stores a connection provider for battle status calls; holding the delegate means no Connection
 * has to exist at construction.
 */
using Lanvinex.BattleEngine.Network;
using System;

namespace Lanvinex.BattleEngine.Api
{
    public class StatusApi
    {
        private Func<Connection> getConnecion;

        public StatusApi(Func<Connection> connectionProvider) {
            this.getConnecion = connectionProvider;
        }
    }
}
