/*
 * Special AI actions and AI control modes. Each enum starts at Unknown = 0, so a default value is
 * Unknown.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum AiScenarioSpecialAction
    {
        Unknown = 0,
        EnragedMode
    }

    public enum AiModes
    {
        Unknown = 0,
        MasterAi,
        PlayerAi
    }
}
