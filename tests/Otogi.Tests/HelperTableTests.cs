/*
 * Drives the help scene through the shared started game. It switches scenes with SceneChanger,
 * waits until both the active scene and SceneChanger's main scene match, then presses help cells'
 * buttons and reads the table and detail objects found by name under the scene root. The test
 * depends on the help text's first two categories being Battle and Quests, with Battle holding
 * exactly two items. It leaves the game on Title, because the next test in the collection starts
 * from there.
 */
using Otogi.Scenes.Hepler;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // The help pages' table, reached by SceneChanger.Next from the started game, on the scene's help
    // text (Resources/Helper.helperData.json). Ends on Title.
    [Collection("game")]
    public class HelperTableTests
    {
        private readonly StartedGame game;

        public HelperTableTests(StartedGame game) => this.game = game;

        /// <summary>
        /// Runs frames for up to 10 seconds until the active scene and SceneChanger's main scene
        /// both carry the name, and returns false on timeout, so a scene that is active but not yet
        /// SceneChanger's main scene does not count.
        /// </summary>
        private static bool On(string scene) =>
            Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10);

        // A category opens its items in the table below it; an item shows its text; the category again closes the table.
        [Fact]
        public void CategoryOpensItsTableAndAnItemItsText()
        {
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Helper);
            Assert.True(On(UnityConstants.UnitySceneNames.Helper), game.Printed);
            var scene = GameObject.Find("Helper").transform;
            var table = scene.GetComponentInChildren<HelperTable>(true);
            Assert.False(table.gameObject.activeSelf);
            var battle = scene.Find("Category0").GetComponent<HelperCell>();
            Assert.Equal(("Battle", "Quests"), (battle.Name.text, scene.Find("Category1").GetComponent<HelperCell>().Name.text));

            battle.Button.onClick.Invoke();
            // The table opens by scaling, and a y scale of exactly 1 is taken as the end of its
            // opening, after which its items can be read.
            Assert.True(Player.RunUntil(() => table.transform.localScale.y == 1f), game.Printed);
            // Only the active cells whose names end in (Clone) count as items, so cells placed in
            // the scene itself, such as the categories, are left out.
            var items = table.GetComponentsInChildren<HelperCell>().Where(c => c.gameObject.activeSelf && c.name.EndsWith("(Clone)")).ToArray();
            Assert.Equal(new[] { "Skills", "Chain skills" }, items.Select(c => c.Name.text));
            items[1].Button.onClick.Invoke();
            // The condition is never true, so this simply runs half a second of frames to give the
            // detail page time to open.
            Player.RunUntil(() => false, 0.5f);
            var detail = scene.Find("helperDetail").GetComponent<HelperDetail>();
            Assert.True(detail.gameObject.activeSelf);
            Assert.Equal("Fill the chain gauge.", detail.GetComponentsInChildren<Text>().Single(t => t.name == "body").text);

            // Pressing the already open category a second time is what closes the table, and the
            // wait passes once the table object is inactive.
            battle.Button.onClick.Invoke();
            Assert.True(Player.RunUntil(() => !table.gameObject.activeSelf), game.Printed);
            SceneChanger.Instance.ToTitle();
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
        }
    }
}
