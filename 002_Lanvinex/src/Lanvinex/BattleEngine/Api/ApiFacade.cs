/*
 * Creates one instance of each battle API and exposes them all through a single object. Every
 * sub-API gets the same connection provider. All of them except ActionApi and StatusApi also get
 * the shared BattleEngineFacade, which they read battle state from. Because the setters are
 * private, the set of APIs is fixed once construction finishes.
 */
using Lanvinex.BattleEngine.Models;
using Lanvinex.BattleEngine.Network;
using System;

namespace Lanvinex.BattleEngine.Api
{
    public class ApiFacade
    {
        public ActionApi Action {
            get;
            private set;
        }
        public AiScenarioApi AiScenario {
            get;
            private set;
        }
        public PhaseApi Phase {
            get;
            private set;
        }
        public TimeApi Time {
            get;
            private set;
        }
        public StatusApi Status {
            get;
            private set;
        }
        public PartyApi Party {
            get;
            private set;
        }
        public RaidApi Raid {
            get;
            private set;
        }
        public MeterApi Meter {
            get;
            private set;
        }

        /// <summary>
        /// Each sub-API is built here exactly once. Because they share the same provider, any
        /// connection change made through that provider reaches all of them together.
        /// </summary>
        public ApiFacade(Func<Connection> connectionProvider, BattleEngineFacade battleEngine) {
            this.Action = new ActionApi(connectionProvider);
            this.AiScenario = new AiScenarioApi(connectionProvider, battleEngine);
            this.Phase = new PhaseApi(connectionProvider, battleEngine);
            this.Time = new TimeApi(connectionProvider, battleEngine);
            this.Status = new StatusApi(connectionProvider);
            this.Party = new PartyApi(connectionProvider, battleEngine);
            this.Raid = new RaidApi(connectionProvider, battleEngine);
            this.Meter = new MeterApi(connectionProvider, battleEngine);
        }
    }
}
