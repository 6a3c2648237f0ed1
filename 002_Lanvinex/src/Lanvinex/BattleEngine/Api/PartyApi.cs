/*
 * Collects the skills that apply to a whole party. These are the leader skills, the spirit skill,
 * the food skill and the human skills, all looked up from the engine's master data.
 * GetPartyEffectSkills calls GetPartyLeader for each side; the left side is only used in
 * twelve-monster battles. Every part is optional except HumanSkills, which is always set to an
 * array.
 */
using Lanvinex.BattleEngine.Models;
using Lanvinex.BattleEngine.Network;
using System;
using System.Linq;

namespace Lanvinex.BattleEngine.Api
{
    public class PartyApi
    {
        private Func<Connection> getConnecion;
        private BattleEngineFacade battleEngine;

        public PartyApi(Func<Connection> connectionProvider, BattleEngineFacade battleEngine) {
            this.getConnecion = connectionProvider;
            this.battleEngine = battleEngine;
        }

        /// <summary>
        /// Filters player monsters on both the leader position value and the side. Returns the
        /// first match, or null when that side has no leader.
        /// </summary>
        public Monster GetPartyLeader(BattlefieldSide side) {
            return this.battleEngine.MasterData.PlayerMonsters.Values.Where(pp => pp.Position.Value == (int)PositionValues.PartyLeader).Where(pp => pp.Position.Side == side).FirstOrDefault();
        }

        public PartyEffectSkills GetPartyEffectSkills() {
            var result = new PartyEffectSkills();

            var rightPartyLeader = this.GetPartyLeader(BattlefieldSide.Right);
            if (rightPartyLeader != null) {
                // FirstOrDefault yields 0 when the leader has no leader skill ids, so 0 is treated
                // as "no leader skill" and the lookup is skipped.
                var leaderSkillId = rightPartyLeader.LeaderSkillIds.FirstOrDefault();
                if (leaderSkillId != 0) {
                    result.RightPartyLeaderSkill = this.battleEngine.MasterData.Skills[leaderSkillId];
                }
            }

            // A left-side leader skill is looked up only in twelve-monster battles; in any other
            // size LeftPartyLeaderSkill stays unset.
            if (this.battleEngine.BattleSize == BattleSizes.TwelveMonsterBattle) {
                var leftPartyLeader = this.GetPartyLeader(BattlefieldSide.Left);
                if (leftPartyLeader != null) {
                    var leaderSkillId = leftPartyLeader.LeaderSkillIds.FirstOrDefault();
                    if (leaderSkillId != 0) {
                        result.LeftPartyLeaderSkill = this.battleEngine.MasterData.Skills[leaderSkillId];
                    }
                }
            }

            var spirit = this.battleEngine.MasterData.Spirits.Values.FirstOrDefault();
            if (spirit != null) {
                // Only the first spirit and its first leader skill id are used. If the spirit has
                // no leader skill ids, Spirit becomes the default value.
                result.Spirit = spirit.LeaderSkillIds.Select(id => this.battleEngine.MasterData.Skills[id]).FirstOrDefault();
            }

            if (this.battleEngine.MasterData.Food != null) {
                result.Food = this.battleEngine.MasterData.Skills[this.battleEngine.MasterData.Food.SkillId];
            }

            var human = this.battleEngine.MasterData.Human.Values.FirstOrDefault();
            if (human != null) {
                // HumanSkills is never null: with no human it is set to an empty array, so callers
                // can enumerate it without a null check.
                result.HumanSkills = human.SkillIds.Select(id => this.battleEngine.MasterData.Skills[id]).ToArray();
            } else {
                result.HumanSkills = new Skill[] { };
            }


            return result;
        }
    }
}
