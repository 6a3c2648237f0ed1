/*
 * Gives read-only access to boss AI scenario data. Some values come from the shared
 * BattleEngineFacade's feature flags and logic state view, and the others come from the
 * per-monster AiScenarioState passed in by the caller.
 */
using Lanvinex.BattleEngine.Models;
using Lanvinex.BattleEngine.Network;
using System;

namespace Lanvinex.BattleEngine.Api
{
    public class AiScenarioApi
    {
        private Func<Connection> getConnecion;

        private BattleEngineFacade battleEngine;

        public AiScenarioApi(Func<Connection> connectionProvider, BattleEngineFacade battleEngine) {
            this.getConnecion = connectionProvider;
            this.battleEngine = battleEngine;
        }

        public bool SpecialSkillActionExists {
            get {
                // Masks the feature flags and compares the result with the flag, so this is true
                // only when every bit of HasBossWithSpecialSkillAction is set.
                return (this.battleEngine.BattleFeatures & BattleFeatures.HasBossWithSpecialSkillAction) == BattleFeatures.HasBossWithSpecialSkillAction;
            }
        }

        public int? UntilUseSpecialSkillTurn{
            get {
                return this.battleEngine.LogicStateView.AiScenarioUntilUseSpecialSkillTurn;
            }
        }

        public AiScenarioProgress GetStageProgress(MonsterState monsterState) {
            return monsterState.AiScenarioState.StageProgress;
        }

        /// <summary>
        /// Works for any AiScenarioSpecialAction key, whatever the parameter is called. Returns
        /// null instead of throwing when the monster has no progress recorded for that action.
        /// </summary>
        public AiScenarioProgress GetSpecialActionProgress(AiScenarioSpecialAction enragedMode, MonsterState monsterState) {
            if (monsterState.AiScenarioState.SpecialActionStageProgress.ContainsKey(enragedMode)) {
                return monsterState.AiScenarioState.SpecialActionStageProgress[enragedMode];
            } else {
                return null;
            }
        }
    }
}
