using Otogi.Battle;
using Otogi.Battle.Objects;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // The battle (issue 6) against the server stand-in's battle socket, on example/data's battle 7: BattleInfo
    // (api/Battles/7.json), quest 3's details, battle/init.json (Momotaro against an Oni) and the frames battle/*.txt.
    // Each test starts the battle from Title as a quest's start hands it on and leaves the game back on Title.
    [Collection("game")]
    public class BattleTests
    {
        private readonly StartedGame game;

        public BattleTests(StartedGame game) => this.game = game;

        private static bool On(string scene) =>
            Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 20);

        private int Printed(string text) => game.Printed.Split(text).Length - 1;

        private static IEnumerable<T> Shown<T>() where T : Component =>
            World.Roots.SelectMany(r => r.GetComponentsInChildren<T>()).Where(c => c.gameObject.activeInHierarchy);

        private BattleClient StartBattle()
        {
            Console.SetError(new StreamWriter("/tmp/i6/err.txt") { AutoFlush = true });
            var starts = Printed("client Battle_ControlCommand(2) Start(2)");
            SceneChanger.Instance.ToBattle(new BattleClient.SceneStartParameters { BattleId = 7, LocationId = 1, QuestId = 3 });
            Assert.True(On(UnityConstants.UnitySceneNames.Battle));
            Assert.True(Player.RunUntil(() => Printed("client Battle_ControlCommand(2) Start(2)") > starts, 20), game.Printed);
            return Shown<BattleClient>().Single();
        }

        private void BackToTitle()
        {
            SceneChanger.Instance.ToTitle();
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
        }

        [Fact]
        public void StartsShowsPartyEnemiesAndWave()
        {
            var infos = Printed("GET /api/Battles/7 ");
            StartBattle();
            Assert.Equal(infos + 1, Printed("GET /api/Battles/7 "));
            Assert.Contains("GET /api/Quests/3 ", game.Printed);
            Assert.Contains("client Client_Credentials(1) token=battle-token-7", game.Printed);
            Assert.True(Player.RunUntil(() => Shown<BattleStatusObject>().Count(s => s.name.EndsWith("(Clone)")) == 2, 20));
            Assert.True(Player.RunUntil(() => Shown<Text>().Any(t => t.name == "wave" && t.text == "1/2"), 20));
            Assert.Contains("NotifyBattleStartAnimationEnded(14)", game.Printed);
            BackToTitle();
        }
    }
}
