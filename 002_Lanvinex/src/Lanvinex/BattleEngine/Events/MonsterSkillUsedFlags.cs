using System;

namespace Lanvinex.BattleEngine.Events
{
    [Flags]
    public enum MonsterSkillUsedFlags
    {
        None = 0,
        ReactiveSkill = 1,
        AutoSkill = 2,
    }
}
