/*
 * Optional timing and meter readings: the AI special-skill turn, time-battle, phase-turn and
 * raid-turn timers in milliseconds, and a long meter value.
 */
namespace Lanvinex.BattleEngine.Models
{
    public class BattleEngineLogicStateView
    {
        public int? AiScenarioUntilUseSpecialSkillTurn { get; set; }
        public int? TimeBattleTimeLeftMilliseconds { get; set; }
        public int? PhaseTurnTimeLeftMilliseconds { get; set; }
        public int? RaidTurnTimeLeftMilliseconds { get; set; }
        public long? MeterCurrentValue { get; set; }
    }
}
