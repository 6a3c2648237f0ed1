/*
 * Per-monster AI scenario progress, with one overall stage progress and a separate progress for
 * each special action.
 */
using System.Collections.Generic;

namespace Lanvinex.BattleEngine.Models
{
    public class MonsterAiScenarioState
    {
        public AiScenarioProgress StageProgress { get; set; }
        public Dictionary<AiScenarioSpecialAction, AiScenarioProgress> SpecialActionStageProgress { get; set; }

        /// <summary>
        /// Only the dictionary is created empty, and StageProgress starts null.
        /// </summary>
        public MonsterAiScenarioState()
        {
            this.SpecialActionStageProgress = new Dictionary<AiScenarioSpecialAction, AiScenarioProgress>();
        }
    }
}
