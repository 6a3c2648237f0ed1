/*
 * Checks MasterDataManager against tables that the test writes into the server's data folder. Each
 * answer body is a file named after its request path plus .json, and a .status file beside it sets
 * the answer's status. After a first refresh the lookups must return the written values. After the
 * table is emptied and given a 304 status, a second refresh must leave the old values in place.
 * The status file is deleted in a finally block, so later refreshes in the collection are not
 * answered 304.
 */
using UniRx;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // MasterDataManager downloads the M*.json tables from the master-data URL, answers lookups from them,
    // and keeps what it has when the server answers 304 Not Modified.
    [Collection("game")]
    public class MasterDataTests
    {
        private readonly StartedGame game;

        public MasterDataTests(StartedGame game) => this.game = game;

        [Fact]
        public void TablesAnswerLookupsAndAreKeptOnNotModified()
        {
            Assert.True(game.ReachedTitle, game.Printed);
            var master = Path.Combine(game.Data, "master");
            File.WriteAllText(Path.Combine(master, "MItems.json.json"), "[{\"id\": 7, \"n\": \"Potion\", \"r\": 3}]");
            File.WriteAllText(Path.Combine(master, "MSkills.json.json"), "[{\"id\": 12, \"n\": \"Slash\", \"l\": 4}]");
            var data = MasterDataManager.Instance;
            try
            {
                Assert.True(Refresh(data), game.Printed);
                Assert.Equal("Potion", data.GetItemName(Constant.ItemType.Item, 7));
                Assert.Equal(3, (int)data.GetItemRarity(Constant.ItemType.Item, 7));
                Assert.Equal(4, data.GetSkillLevel(12));
                // The printed server log shows the table was really fetched over HTTP, not taken
                // from a local copy.
                Assert.Contains("GET /master/MItems.json", game.Printed);

                // The new body is an empty list, so if item 7 still has a name after this refresh,
                // that name can only come from the table already held.
                File.WriteAllText(Path.Combine(master, "MItems.json.json"), "[]");
                File.WriteAllText(Path.Combine(master, "MItems.json.status"), "304");
                Assert.True(Refresh(data), game.Printed);
                Assert.Equal("Potion", data.GetItemName(Constant.ItemType.Item, 7));
            }
            finally
            {
                File.Delete(Path.Combine(master, "MItems.json.status"));
            }
        }

        /// <summary>
        /// Starts a refresh and runs frames until its observable first emits, for at most 20
        /// seconds, and returns whether it emitted.
        /// </summary>
        private static bool Refresh(MasterDataManager data)
        {
            var done = false;
            data.RequestDataRefresh().Subscribe(_ => done = true);
            return Player.RunUntil(() => done, 20);
        }
    }
}
