/*
 * Bit flags for the events that move an AI scenario stage. Both set together give 3.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum AiScenarioStageTransitionEvents
    {
        NoFlags = 0,
        DamageSkillUsed = 1,
        FriendDied = 2
    }
}
