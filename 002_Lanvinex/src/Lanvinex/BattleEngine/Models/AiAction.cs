using System;

namespace Lanvinex.BattleEngine.Models
{
    public enum AiScenarioActionTypes
    {
        Attack = 1,
        UseSkill,
        [Obsolete("No Longer supported")]
        PushStage,
        [Obsolete("No Longer supported")]
        PopStage,
        Loop,
        ChangeModel,
        ChangeAttribute,
        ShowTurnLeft,
        ExecuteSpecialAction,
        ChangeStatus,
        ChangeImmortalStatus
    }

    [Flags]
    public enum AiScenarioActionFlags
    {
        NoFlags = 0,
        IgnoreControlEffects = 1
    }

    public enum AiTargetModes
    {
        RightSide = 1,
        LeftSide,
        BothSides
    }

    public enum AiTargetTypes
    {
        /// <summary>
        /// Targeting randomly chosen monster.
        /// </summary>
        Random = 1,
        /// <summary>
        /// Targeting monster with most current HP.
        /// </summary>
        MostHP = 2,
        /// <summary>
        /// Targeting monster with least current HP.
        /// </summary>
        LeastHP = 3,
        /// <summary>
        /// Targeting monster with most physical attack stat.
        /// </summary>
        MostPhysicalAttack = 4,
        /// <summary>
        /// Targeting monster with most magical attack stat.
        /// </summary>
        MostMagicalAttack = 5,
        /// <summary>
        /// Targeting monster with most physical defence stat.
        /// </summary>
        MostPhysicalDefence = 6,
        /// <summary>
        /// Targeting monster with least physical defence stat.
        /// </summary>
        LeastPhysicalDefence = 7,
        /// <summary>
        /// Targeting monster with most magical defence stat.
        /// </summary>
        MostMagicalDefence = 8,
        /// <summary>
        /// Targeting monster with least magical defence stat.
        /// </summary>
        LeastMagicalDefence = 9,
        /// <summary>
        /// Targeting monster with most restoration power.
        /// </summary>
        MostRestorationPower = 10,
        /// <summary>
        /// Targeting monster with most max HP stat.
        /// </summary>
        MostMaxHP = 11,
        /// <summary>
        /// Targeting monster with least max HP stat.
        /// </summary>
        LeastMaxHP = 12,
    }
}
