/*
 * Icon display options with bit values 0x1 to 0x8 that can be OR-ed together, for example into
 * 0x3.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum SkillEffectIconFlags
    {
        None = 0x0,
        InvertVisibility = 0x1,
        ShowAppliedEffectsCount = 0x2,
        MultipleEffectAura = 0x4,
        NoLimitEffect = 0x8
    }
}
