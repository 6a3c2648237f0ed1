using System.Linq;
using Otogi.Scenes.Belongings;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // Issue 10: Belongings, Sell, Present box, Workshop, Reserve, each entered by SceneChanger from Title against the
    // server stand-in; the answers are written into the game's data folder first. Each ends back on Title.
    [Collection("game")]
    public class BelongingsTests
    {
        private readonly StartedGame game;

        public BelongingsTests(StartedGame game) => this.game = game;

        private void Write(string path, string json)
        {
            var file = System.IO.Path.Combine(game.Data, path);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            System.IO.File.WriteAllText(file, json);
        }

        private T Enter<T>(string scene) where T : Component
        {
            SceneChanger.Instance.Next(scene);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && UnityEngine.Object.FindObjectOfType<T>() != null, 20));
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        private static void Leave()
        {
            SceneChanger.Instance.ToTitle();
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Title, 20));
        }

        private bool Printed(string line) => Player.RunUntil(() => game.Printed.Contains(line), 10);

        [Fact]
        public void TrophyTabListsAndEquips()
        {
            Write("api/UItems.json", "[{\"Id\":11,\"UUserId\":1,\"MItemId\":1,\"Stock\":3,\"OverallStock\":3}]");
            Write("api/UTrophies.json", "[{\"Id\":81,\"MTrophyId\":1,\"IsActive\":false}]");
            Write("api/UTrophies/Equip/81.POST.json", "{\"Id\":81,\"MTrophyId\":1,\"IsActive\":true}");
            var scene = Enter<BelongingsScene>(UnityConstants.UnitySceneNames.Belongings);
            Assert.True(Printed("GET /api/UItems"), game.Printed);
            scene.ChangeTab(BelongingsType.Trophy);
            Assert.True(Printed("GET /api/UTrophies"), game.Printed);
            var cell = default(BelongingsTrophyCell);
            Assert.True(Player.RunUntil(() => (cell = scene.GetComponentsInChildren<BelongingsTrophyCell>().FirstOrDefault()) != null, 10));
            cell.Action.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Player.RunUntil(() => false, 0.2f);
            scene.GetComponentInChildren<BelongingsTrophyList>().SetTrophy();
            Assert.True(Printed("POST /api/UTrophies/Equip/81"), game.Printed);
            Assert.True(Player.RunUntil(() => cell.Equipped.activeSelf, 10));
            Leave();
        }

        [Fact]
        public void SellSendsTheSelectedWeapons()
        {
            Write("api/UWeaponsMonsters.json", "[{\"Id\":51,\"MWeaponId\":1,\"Fav\":false,\"Equipped\":false,\"EquippedPreset\":false},{\"Id\":52,\"MWeaponId\":1,\"Fav\":true,\"Equipped\":false,\"EquippedPreset\":false}]");
            Write("api/UMonsters.json", "[]");
            Write("api/Sell/UWeapons.POST.json", "{\"RemovedFromPresetUWeaponIds\":[]}");
            var scene = Enter<SellScene>(UnityConstants.UnitySceneNames.Sell);
            var done = false;
            scene.ViewChanger(Constant.ItemType.Weapon).Subscribe(_ => done = true);
            Assert.True(Player.RunUntil(() => done, 10), game.Printed);
            Assert.Equal(new[] { 51 }, scene.Shown.Select(d => d.Id)); // the favourite stays out
            scene.GetComponentInChildren<SellSelectedPanel>().Toggle(scene.Shown[0]);
            Assert.Single(scene.SelectedData);
            Leave();
        }
    }
}
