using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // The spirits' reincarnation and enhancement. Ends on Title.
    [Collection("game")]
    public class SpiritTests
    {
        /// <summary>
        /// Shared with every other test class in the collection, so scene and data state carry over
        /// between tests.
        /// </summary>
        private readonly StartedGame game;

        public SpiritTests(StartedGame game) => this.game = game;

        /// <summary>
        /// Writes straight to the file, so the folder must already exist (see the USpirits folder
        /// created before its answer), and the replaced text is not kept for RestoreAnswers.
        /// </summary>
        private void Answer(string path, string json) => File.WriteAllText(Path.Combine(game.Data, path), json);

        /// <summary>
        /// Both names must match: the active scene alone can switch before SceneChanger finishes.
        /// Gives up after the same ten-second bound that Got uses.
        /// </summary>
        private static bool On(string scene) =>
            Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10);

        // The user's spirits listed (a favourite can't be chosen); the chosen ones fill the target slots and the
        // estimate of the materials their reincarnation gives; a target slot's tap takes its spirit out again, unmarked in the list.
        [Fact]
        public void ReincarnationTargetsAndTheirEstimate()
        {
            Answer("master/MSpirits.json.json", "[{\"id\": 31, \"n\": \"Undine\", \"r\": 2, \"rmsid\": 31}, {\"id\": 32, \"n\": \"Salamander\", \"r\": 3, \"rmsid\": 32}]");
            Answer("master/MMaterials.json.json", "[{\"id\": 700, \"n\": \"Spirit Dust\"}, {\"id\": 701, \"n\": \"Spirit Gem\"}]");
            // Must follow the two master answers, or the spirits' names and rarities would come
            // from the earlier data.
            Assert.True(SkillTopTests.RefreshMasterData());
            Answer("api/USpirits.json", "[{\"Id\": 1, \"Fav\": false, \"Level\": 5, \"MSpiritId\": 31, \"IsInSlot\": false}," +
                "{\"Id\": 2, \"Fav\": false, \"Level\": 20, \"MSpiritId\": 32, \"IsInSlot\": false}, {\"Id\": 3, \"Fav\": true, \"Level\": 1, \"MSpiritId\": 31, \"IsInSlot\": false}]");
            // Needed because this class's Answer does not create folders.
            Directory.CreateDirectory(Path.Combine(game.Data, "api", "USpirits"));
            Answer("api/USpirits/transformConfigration.json", "[{\"Rarity\": 2, \"MMaterialId\": 700, \"Quantity\": 3}," +
                "{\"Rarity\": 3, \"FromLevel\": 10, \"MMaterialId\": 700, \"Quantity\": 5}, {\"Rarity\": 3, \"FromLevel\": 10, \"MMaterialId\": 701, \"Quantity\": 1}]");
            // Clearing the history keeps an earlier test's scenes out of this one's back path.
            SceneChanger.Instance.ClearHistory();
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.SpiritReincarnation);
            Assert.True(On(UnityConstants.UnitySceneNames.SpiritReincarnation), game.Printed);
            var scene = GameObject.Find("SpiritReincarnation").transform;
            SkillMetempsychosisMonsterSelectCell Cell(int id) => scene.GetComponentsInChildren<SkillMetempsychosisMonsterSelectCell>().Single(c => c.name == "Spirit" + id);
            // Waits for all three user spirits (ids 1 to 3) to be listed, the favourite included.
            Assert.True(Player.RunUntil(() => scene.GetComponentsInChildren<SkillMetempsychosisMonsterSelectCell>().Length == 3), game.Printed);
            // Invokes the cell's private button directly instead of hit-testing the screen, so
            // overlapping UI cannot swallow the tap.
            void Tap(int id) => ((Button)typeof(SkillMetempsychosisMonsterSelectCell).GetField("button", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Cell(id))).onClick.Invoke();

            Tap(3); // a favourite
            // Spirit 3 has Fav true, so the tap leaves it unselected.
            Assert.False(Cell(3).Selected);
            Tap(1);
            Tap(2);
            Assert.True(Cell(1).Selected && Cell(2).Selected);
            var target = scene.GetComponentInChildren<SpiritReincarnationTargetSpiritPanel>();
            // Slots fill in tap order.
            Assert.Equal(new[] { 1, 2 }, target.USpiritIdList);
            var estimate = target.GetComponentsInChildren<Text>(true).Single(t => t.name == "estimateText");
            // The estimate arrives after the target change, so the test waits for non-empty text
            // before comparing it.
            Assert.True(Player.RunUntil(() => estimate.text != ""), game.Printed);
            // Worked from the answers: spirit 1 (rarity 2) gives Dust ×3. Spirit 2 (rarity 3,
            // level 20, not below FromLevel 10) gives Dust ×5 and Gem ×1. Together that is Dust ×8
            // and Gem ×1.
            Assert.Equal("Spirit Dust ×8\nSpirit Gem ×1", estimate.text);
            Pointer.Tap(Otogi.Tests.Screen.Obj("SpiritReincarnation/spiritSelectPanel/targetPanel/target2Button")); // the second target slot's tap
            Assert.Equal(new[] { 1 }, target.USpiritIdList);
            Assert.False(Cell(2).Selected);
            // Removing a target must not leave a blank cell in the list.
            Assert.Equal(3, scene.GetComponentsInChildren<SkillMetempsychosisMonsterSelectCell>().Length); // no blank cells
            // Only spirit 1's rarity-2 entry is left.
            Assert.Equal("Spirit Dust ×3", estimate.text);
            SceneChanger.Instance.ToTitle();
            // Ends on Title so that the next test in the collection starts from there.
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
        }

        // The enhancement's performance: the spirit's figure and voice loaded, each material chosen shown as its
        // icon; the panel's tap ends it. Then the continue question lists the materials and answers OK.
        [Fact]
        public void EnhancementPerformanceAndTheContinueQuestion()
        {
            Answer("master/MMaterials.json.json", "[{\"id\": 700, \"n\": \"Spirit Dust\"}]");
            Assert.True(SkillTopTests.RefreshMasterData());
            // This class's Answer needs these folders to exist before the asset answers below are
            // written.
            Directory.CreateDirectory(Path.Combine(game.Data, "assets", "Android", "sound", "voice", "other"));
            Directory.CreateDirectory(Path.Combine(game.Data, "assets", "Android", "chara", "spine"));
            Answer("assets/Android/sound/voice/other/voice_other_3.json", "{\"enhance\": \"AudioClip\"}");
            // The file name matches the spirit id that is passed to StartEnhancePerformance.
            Answer("assets/Android/chara/spine/31.json", "{\"prefab\": \"GameObject\"}");
            SceneManager.LoadScene(nameof(Otogi.Scenes.Spirit.Enhancement.SpiritEnhancePerformance), LoadSceneMode.Additive);
            // One frame lets the additive load finish before its roots are searched.
            Player.RunFrame();
            var performance = World.Roots.Select(r => r.GetComponent<Otogi.Scenes.Spirit.Enhancement.SpiritEnhancePerformance>()).First(p => p != null);
            SceneManager.LoadScene(nameof(MaterialSelectCell), LoadSceneMode.Additive); // a material chosen on the enhancement screen
            Player.RunFrame();
            var cell = World.Roots.Select(r => r.GetComponent<MaterialSelectCell>()).First(c => c != null);
            cell.SetMaterial(5, 700, 1);
            var ended = false;
            performance.StartEnhancePerformance(31, new List<MaterialSelectCell> { cell }, () => ended = true);
            // The model loads asynchronously, so the test waits until one child appears under
            // sdModelTransform.
            Assert.True(Player.RunUntil(() => performance.transform.Find("sdModelTransform").childCount == 1), game.Printed);
            Assert.Contains("GET /assets/Android/chara/spine/31", game.Printed);
            Assert.True(performance.transform.Find("materialIcons1").gameObject.activeSelf);
            Assert.False(performance.transform.Find("materialIcons2").gameObject.activeSelf); // no second material
            performance.transform.Find("backPanelButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(ended && !performance.gameObject.activeSelf);
            // Unloaded before the window scene loads, so the root searches below cannot find its
            // objects.
            SceneManager.UnloadSceneAsync(nameof(Otogi.Scenes.Spirit.Enhancement.SpiritEnhancePerformance));

            SceneManager.LoadScene(nameof(ConfirmContinueEnhancementWindow), LoadSceneMode.Additive);
            Player.RunFrame();
            var window = World.Roots.Select(r => r.GetComponent<ConfirmContinueEnhancementWindow>()).First(w => w != null);
            bool? answer = null;
            window.Show(new ConfirmContinueEnhancementWindow.Arguments("Continue enhancing?", new List<MaterialSelectCell> { cell }, ok => answer = ok));
            Assert.Equal("Continue enhancing?", window.transform.Find("message").GetComponent<Text>().text);
            Assert.Single(World.Roots, r => r.name == "MaterialSelectCell(Clone)"); // its icon (the window has no MaterialIcons part here: a scene root is not blank)
            // The OK button is invoked only after these frames, so that the window's open
            // animation has played.
            Player.RunFrames(120); // the open animation
            window.transform.Find("okButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(answer);
            SceneManager.UnloadSceneAsync(nameof(ConfirmContinueEnhancementWindow));
            SceneManager.UnloadSceneAsync(nameof(MaterialSelectCell));
            // Destroying the clones left as roots keeps later searches of World.Roots by name from
            // finding them.
            foreach (var icon in World.Roots.Where(r => r.name == "MaterialSelectCell(Clone)")) UnityEngine.Object.Destroy(icon);
        }
    }
}
