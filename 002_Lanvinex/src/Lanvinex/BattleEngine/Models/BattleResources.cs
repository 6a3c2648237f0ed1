/*
 * Resource names a battle needs, grouped by kind: models, transformation models, effects,
 * background music, skill effect icons and custom attribute icons.
 */
namespace Lanvinex.BattleEngine.Models {
    public class BattleResources {
        public string[] Models { get; set; }
        public string[] TransformationModels { get; set; }
        public string[] Effects { get; set; }
        public string[] BackgroundMusic { get; set; }
        public string[] SkillEffectIcons { get; set; }
        public string[] CustomAttributeIcons { get; set; }
    }
}
