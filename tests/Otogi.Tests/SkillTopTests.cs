/*
 * Prepares master and user data answers, refreshes master data, and moves to the skill top with
 * SceneChanger.Next. From there the UI is driven by child paths and button onClick calls, and
 * labels are read back to check what the chosen monster and its skills show. RefreshMasterData is
 * internal static, so other tests can call it too.
 */
using Albevio;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // The skill top, reached by SceneChanger.Next from the started game. Ends on Title.
    [Collection("game")]
    public class SkillTopTests
    {
        private readonly StartedGame game;

        public SkillTopTests(StartedGame game) => this.game = game;

        /// <summary>
        /// The file is written without creating its folder, so the folder under the data path must
        /// already exist.
        /// </summary>
        private void Answer(string path, string json) => File.WriteAllText(Path.Combine(game.Data, path), json);

        /// <summary>
        /// Both the active scene and SceneChanger's MainScene must match before the limit of 10
        /// runs out.
        /// </summary>
        private static bool On(string scene) =>
            Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10);

        private static string TextAt(Transform root, string path) => root.Find(path).GetComponent<Text>().text;

        /// <summary>
        /// done is set by the first value RequestDataRefresh emits; false is returned if none comes
        /// within the limit of 20.
        /// </summary>
        internal static bool RefreshMasterData()
        {
            var done = false;
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => done = true);
            return Player.RunUntil(() => done, 20);
        }

        // The user's monsters listed; the one chosen shows its level, name and native skill, its sub-skill slots as
        // its master data gives them; a slot's tap shows that skill; the help pages turn; the buttons go to the
        // skill, reincarnation and sell scenes.
        [Fact]
        public void SelectedMonsterShowsItsSkillsAndButtonsLeave()
        {
            // Master ml 60 with the user's Level 12 gives the label "Lv.12/60".
            Answer("master/MMonsters.json.json", "[{\"id\": 10011, \"n\": \"Momotaro\", \"r\": 3, \"a\": 1, \"wc\": 1, \"ml\": 60, \"sc1\": 1, \"sr1\": 1}]");
            // Skill 501's ct 3 is the "3" shown in ctValueLabel; skill 502's ml 5 is its max level
            // label.
            Answer("master/MSkills.json.json", "[{\"id\": 501, \"n\": \"Peach Slash\", \"d\": \"Strikes one enemy.\", \"l\": 1, \"ml\": 5, \"ct\": 3, \"sc\": 0}," +
                "{\"id\": 502, \"n\": \"Millet Dumpling\", \"d\": \"Heals allies.\", \"l\": 1, \"ml\": 5, \"ct\": 4, \"sc\": 1}]");
            // User monster Id 7 is looked up below as the cell "Monster7"; the native skill is
            // Lv.2 of 5 and Sub1 is Lv.5 of 5, which set the base select button's state.
            Answer("api/UMonsters.json", "[{\"Id\": 7, \"Fav\": false, \"InsideParty\": true, \"InsidePartyPreset\": false, \"Level\": 12, \"TotalExp\": 0," +
                "\"CurrentExp\": 0, \"NextExp\": 0, \"MMonsterId\": 10011, \"IsHelper\": false," +
                "\"Native\": {\"Id\": 70, \"Equipped\": true, \"Fav\": false, \"Level\": 2, \"MSkillId\": 501}," +
                "\"Sub1\": {\"Id\": 71, \"Equipped\": true, \"Fav\": false, \"Level\": 5, \"MSkillId\": 502, \"SlotNo\": 1}}]");
            Assert.True(RefreshMasterData());
            SceneChanger.Instance.ClearHistory();
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.SkillTop);
            Assert.True(On(UnityConstants.UnitySceneNames.SkillTop));
            var scene = GameObject.Find("SkillTop").transform;
            var panel = scene.Find("skillTopPanel");
            var slots = Enumerable.Range(1, 3).Select(i => panel.Find("skillSlot" + i).GetComponent<SkillSlot>()).ToArray();
            var list = panel.Find("monserListPanel").GetComponent<MonsterListPanel>();
            Assert.True(Player.RunUntil(() => list.MonsterDetailList.Count == 1), game.Printed);
            var cell = list.GetComponentsInChildren<MonsterListCell>().Single(c => c.name == "Monster7");
            ((Button)typeof(MonsterListCell).GetField("button", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(cell)).onClick.Invoke();
            Assert.Equal(("Lv.12/60", "Momotaro"), (TextAt(panel, "monsterDetailLevelLabel"), TextAt(panel, "monsterDetailNameLabel")));
            Assert.Equal(("Peach Slash", "3", "Strikes one enemy."), (TextAt(panel, "skillDetailSkillNameLabel"), TextAt(panel, "ctValueLabel"), TextAt(panel, "descriptionLabel")));
            Assert.Equal(new[] { true, false, false }, slots.Select(s => s.gameObject.activeSelf));
            Assert.True(scene.Find("baseSelectButton").GetComponent<Button>().interactable); // Lv.2 of 5
            // The first slot holds Sub1, so the detail labels switch to skill 502.
            slots[0].GetComponent<Button>().onClick.Invoke();
            Assert.Equal(("Millet Dumpling", "5"), (TextAt(panel, "skillDetailSkillNameLabel"), TextAt(panel, "skillDetailSkillMaxLevelLabel")));
            Assert.False(scene.Find("baseSelectButton").GetComponent<Button>().interactable); // at its max level
            Assert.True(slots[0].transform.Find("SelectImage").gameObject.activeSelf);

            // HelpPopUp is taken from the scene component, and Show stands in for the help button.
            var help = scene.GetComponent<SkillTopScene>().HelpPopUp;
            help.Show(); // the scene's help button
            var page = help.transform.Find("panel").GetComponent<Image>();
            Assert.Equal("skillHelp1", page.sprite.name);
            help.transform.Find("next").GetComponent<Button>().onClick.Invoke();
            help.transform.Find("next").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("skillHelp2", page.sprite.name);
            help.transform.Find("prev").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("skillHelp1", page.sprite.name);

            // After each button the test goes back to SkillTop with Next, so the next "SkillTop/"
            // lookup finds the scene's root again.
            foreach (var (button, target) in new[] { ("skillButton", "Skill"), ("spiritMetempsychosisButton", "SpiritReincarnation"), ("sellButton", "Sell") })
            {
                GameObject.Find("SkillTop/" + button).GetComponent<Button>().onClick.Invoke();
                // The button name is the failure message, so a failed step names the button.
                Assert.True(On(target), button);
                SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.SkillTop);
                Assert.True(On(UnityConstants.UnitySceneNames.SkillTop));
            }
            // Ending on Title leaves the shared game where the other tests in the collection
            // expect it.
            SceneChanger.Instance.ToTitle();
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
        }
    }
}
