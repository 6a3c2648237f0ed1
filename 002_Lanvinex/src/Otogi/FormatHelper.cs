/*
 * Turns battle and constant enums into fixed display labels. Each method is a switch that returns
 * a literal string for each known value and an empty string for any other value.
 */
namespace Otogi
{
    using Otogi.ApiClients;

    public static class FormatHelper
    {
        /// <summary>
        /// Covers the five elemental attributes plus None.
        /// </summary>
        public static string Attribute(Constant.Attribute attribute)
        {
            switch (attribute)
            {
                case Constant.Attribute.Fire: return "火";
                case Constant.Attribute.Water: return "水";
                case Constant.Attribute.Tree: return "樹";
                case Constant.Attribute.Light: return "光";
                case Constant.Attribute.Darkness: return "闇";
                case Constant.Attribute.None: return "無";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Takes the battle engine's own SkillCategory enum, which is why it is fully qualified.
        /// </summary>
        public static string SkillCategory(Lanvinex.BattleEngine.Models.SkillCategory skillCategory)
        {
            switch (skillCategory)
            {
                case Lanvinex.BattleEngine.Models.SkillCategory.Attack: return "攻撃";
                case Lanvinex.BattleEngine.Models.SkillCategory.Support: return "特殊";
                case Lanvinex.BattleEngine.Models.SkillCategory.AttackMagical: return "魔法";
                case Lanvinex.BattleEngine.Models.SkillCategory.SupportMagical: return "補助魔法";
                case Lanvinex.BattleEngine.Models.SkillCategory.Passive: return "被動技能";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Besides the target groups, each elemental attribute has its own friendly-side range with
        /// a separate label.
        /// </summary>
        public static string EffectRange(Constant.SkillEffectRange effectRange)
        {
            switch (effectRange)
            {
                case Constant.SkillEffectRange.EnemyOne:
                    return "敵単体";

                case Constant.SkillEffectRange.EnemyAll:
                    return "敵方全體";

                case Constant.SkillEffectRange.EnemyMultipleRandom:
                    return "隨機敵方";

                case Constant.SkillEffectRange.FriendOne:
                    return "單一我方";

                case Constant.SkillEffectRange.FriendAll:
                    return "我方全體";

                case Constant.SkillEffectRange.FriendMultipleRandom:
                    return "隨機我方";

                case Constant.SkillEffectRange.Self:
                    return "僅自身";

                case Constant.SkillEffectRange.FriendExceptSelf:
                    return "我方自身以外";

                case Constant.SkillEffectRange.EveryoneExceptSelf:
                    return "自身以外全體";

                case Constant.SkillEffectRange.Everyone:
                    return "敵我方全體";

                case Constant.SkillEffectRange.FireAttributeFriend:
                    return "我方火屬性";

                case Constant.SkillEffectRange.WaterAttributeFriend:
                    return "我方水屬性";

                case Constant.SkillEffectRange.TreeAttributeFriend:
                    return "我方樹屬性";

                case Constant.SkillEffectRange.LightAttributeFriend:
                    return "我方光屬性";

                case Constant.SkillEffectRange.DarknessAttributeFriend:
                    return "我方闇屬性";

                case Constant.SkillEffectRange.PartyAll:
                    return "隊伍全體";

                case Constant.SkillEffectRange.PartyAllExceptSelf:
                    return "自身以外我方";

                // Enum values not listed here, such as ones added later, get a blank label instead
                // of an exception.
                default:
                    return string.Empty;
            }
        }
    }
}
