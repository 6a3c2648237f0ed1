/*
 * Combat action kinds numbered from 1, plus the two values for changing a monster's immortal
 * status.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum CombatActionTypes
    {
        NormalAttack = 1,
        SkillAttack,
        ChainSkillAttack,
        UseItem,
        UseAPItem,
        ExecuteScenario,
        ChangeModel,
        ChangeAttribute,
        ExecuteSpecialAction,
        ChangeStatus,
        ChangeImmortalStatus,
    }

    public enum ChangeImmortalStatus
    {
        /// <summary>
        /// Removal is 0, so a default ChangeImmortalStatus value means remove the flag.
        /// </summary>
        RemoveImmortalFlag = 0,
        SetImmortalFlag = 1,
    }
}
