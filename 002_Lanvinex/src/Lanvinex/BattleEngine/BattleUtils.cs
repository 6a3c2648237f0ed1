/*
 * Static helpers that classify battle modes and monster states.
 */
using System;
using Lanvinex.BattleEngine.Models;

namespace Lanvinex.BattleEngine {
    public class BattleUtils {
        /// <summary>
        /// Only the two temple modes, TempleBattle and TempleBattleTimeAttack, return true.
        /// </summary>
        public static bool IsTempleBattle(BattleModes mode) {
            return mode == BattleModes.TempleBattle || mode == BattleModes.TempleBattleTimeAttack;
        }
        /// <summary>
        /// A null type or Summoned counts as a real monster, while SpecialAction and Transformed do
        /// not. Any other enum value throws ArgumentOutOfRangeException.
        /// </summary>
        public static bool IsRealMonter(MonsterState monster) {
            switch (monster.SpecialActionMonsterType) {
                case null:
                case SpecialActionMonsterType.Summoned:
                    return true;
                case SpecialActionMonsterType.SpecialAction:
                case SpecialActionMonsterType.Transformed:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException("monster.SpecialActionMonsterType");
            }
        }
    }
}
