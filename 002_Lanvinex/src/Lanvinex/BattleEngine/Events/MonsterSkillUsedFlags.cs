/*
 * Bit flags describing how a monster skill was used. The values combine, so ReactiveSkill |
 * IsRepeatedSkill gives 5.
 */
using System;

namespace Lanvinex.BattleEngine.Events
{
    [Flags]
    public enum MonsterSkillUsedFlags
    {
        None = 0,
        ReactiveSkill = 1,
        AutoSkill = 2,
        // 名前は001の戦闘クライアントが使うもの (既存に相当するものがない)
        IsRepeatedSkill = 4,
    }
}
