/*
 * Master definition of a skill: id, name, description, level, category and colour, cooltime in
 * milliseconds, triggers, effects, mutations, resource names, target mode, flags and subskill ids.
 */
using System;

namespace Lanvinex.BattleEngine.Models {
    public class Skill {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int Level { get; set; }
        public SkillCategory SkillCategory { get; set; }
        public SkillColor SkillColor { get; set; }
        public int CooltimeMilliseconds { get; set; }
        public SkillTrigger[] Triggers { get; set; }
        public SkillEffect[] Effects { get; set; }
        public SkillMutation[] Mutations { get; set; }
        public string EffectResourceName { get; set; }
        public string AnimationResourceName { get; set; }
        public TargetMode TargetMode { get; set; }
        public SkillFlags Flags { get; set; }
        public bool LimitMutations { get; set; }
        /// <summary>
        /// Subskills are referenced by id rather than held as Skill objects.
        /// </summary>
        public Int32[] SubskillIds { get; set; }
    }
}
