/*
 * Checks that CreateDamageList folds per-hit damage records into one row per participant, carrying
 * the participant's id, leader monster and name.
 */
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;
using Xunit;

namespace Otogi.Tests
{
    // The raid's damage list: one row a participant, in order of first appearance, with the damage summed.
    public class BattleParticipantTests
    {
        [Fact]
        public void DamageListSumsEachParticipant()
        {
            var alice = new Participant { Id = 7, Name = "Alice", LeaderMonsterId = 101 };
            var bob = new Participant { Id = 3, Name = "Bob", LeaderMonsterId = 202 };
            var damages = new[]
            {
                new ParticipantDamage { Participant = alice, Damage = 100 },
                new ParticipantDamage { Participant = bob, Damage = 40 },
                new ParticipantDamage { Participant = alice, Damage = 25 },
            };

            // Alice's records give 100 + 25 = 125. She comes first because her first record
            // precedes Bob's, who has only his 40.
            var list = new BattleParticipantManager(null).CreateDamageList(damages);

            Assert.Equal(new[] { (7, 101, 125L, "Alice"), (3, 202, 40L, "Bob") },
                list.Select(p => (p.UserId, p.MonsterId, p.Damage, p.UserName)));
        }
    }
}
