using System;

namespace Lanvinex.BattleEngine.Models
{
    [Flags]
    public enum MonsterFlags
    {
        NoFlags = 0,
        Boss = 1,
        Thumbnail = 2,
        Effect = 4,
        SharedHp = 8
    }

    [Flags]
    public enum MonsterStateFlags
    {
        NoFlags = 0,
        /* Set after all damages are applied to the monster if its HP is zero. */
        Dead = 1,
        /* Monster is not dead, cannot die. This overrides every damage. */
        Immortal = 2,
        /* Monster is not dead, cannot die, but the damages are still applied */
        LastStand = 4,
    }

    public enum MonsterTypes
    {
        Monster,
        // NPC, not selectable as attack or support actions.  Acts as a cover (dog fight) or as a distraction
        Spirit,
        Dummy
    }
}
