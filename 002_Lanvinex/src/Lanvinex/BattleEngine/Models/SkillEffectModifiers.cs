/*
 * Ways a skill effect modifies a value, numbered 1 to 4.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum SkillEffectModifiers
    {
        Increase = 1,
        Decrease,
        ResistanceIncrease,
        ResistanceDecrease
    }
}
