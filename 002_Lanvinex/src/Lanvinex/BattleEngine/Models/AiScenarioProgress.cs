/*
 * Integer progress value stored with its own minimum and maximum.
 */
namespace Lanvinex.BattleEngine.Models
{
    public class AiScenarioProgress
    {
        public int Min { get; set; }
        public int Max { get; set; }
        public int Value { get; set; }
    }
}
