/*
 * Checks the chain-skill scene against master entries and spirit answers written into the data
 * folder. The test opens the scene for one spirit with a list of five slots and reads the panel's
 * labels. It then taps a header slot and reads them again for that slot's spirit. Answer, On and
 * Text are the shared steps, and Text looks labels up under ChainSkill/chainSkillPanel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // The chain-skill scene, reached by SceneChanger.Next from the started game. Ends on Title.
    [Collection("game")]
    public class ChainSkillTests
    {
        private readonly StartedGame game;

        public ChainSkillTests(StartedGame game) => this.game = game;

        /// <summary>
        /// This does not create folders, which is why api/USpirits is created before the spirit
        /// answers are written.
        /// </summary>
        private void Answer(string path, string json) => File.WriteAllText(Path.Combine(game.Data, path), json);

        /// <summary>
        /// Both the active scene and SceneChanger's MainScene must carry the name.
        /// </summary>
        private static bool On(string scene) =>
            Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10);

        private static string Text(string path) => GameObject.Find("ChainSkill/chainSkillPanel/" + path).GetComponent<Text>().text;

        // The spirit's chain skills from the server (its details, the levels' experience), the ones it has not
        // opened behind the filter; a spirit slot's tap in the header shows that slot's spirit.
        [Fact]
        public void ChainSkillStatusFromTheServerAndSwitchingSlots()
        {
            // Undine (31) has chain skills 901 and 902; Salamander (32) has only 902.
            Answer("master/MSpirits.json.json", "[{\"id\": 31, \"n\": \"Undine\", \"msid1\": 901, \"msid2\": 902}, {\"id\": 32, \"n\": \"Salamander\", \"msid1\": 902}]");
            Answer("master/MSkills.json.json", "[{\"id\": 901, \"n\": \"Tide\", \"il\": \"Tide Chain\", \"d\": \"Water chain.\"}, {\"id\": 902, \"n\": \"Blaze\", \"il\": \"Blaze Chain\", \"d\": \"Fire chain.\"}]");
            Directory.CreateDirectory(Path.Combine(game.Data, "api", "USpirits"));
            // Level 2 starts at 100 total experience and level 3 at 300.
            Answer("api/USpirits/skillLevels.json", "[{\"Level\": 1, \"TotalExperience\": 0}, {\"Level\": 2, \"TotalExperience\": 100}, {\"Level\": 3, \"TotalExperience\": 300}]");
            // Spirit 5 is Undine, with only Skill1, at level 2 with 150 experience.
            Answer("api/USpirits/5.json", "{\"Id\": 5, \"Fav\": false, \"Level\": 10, \"MSpiritId\": 31, \"TotalExperience\": 0, \"IsInSlot\": true," +
                "\"Skill1\": {\"Level\": 2, \"Experience\": 150}}");
            Assert.True(SkillTopTests.RefreshMasterData());
            // Five slots with attributes 1 to 5. Only the second gets a spirit: id 6, Salamander,
            // with Skill1 at level 1 and 40 experience.
            var slots = Enumerable.Range(1, 5).Select(a => new Otogi.ApiClients.USpiritSlotViewModel { Attribute = (Constant.Attribute)a }).ToList();
            slots[1].USpirit = new Otogi.ApiClients.USpiritViewModel { Id = 6, Level = 3, MSpiritId = 32, Skill1 = new Otogi.ApiClients.SpiritSkillViewModel { Level = 1, Experience = 40 } };
            SceneChanger.Instance.ClearHistory();
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.ChainSkill, new SpiritDetailScene.Arguments { USpiritId = 5, USpiritSlots = slots, Position = 1 });
            Assert.True(On(UnityConstants.UnitySceneNames.ChainSkill));
            // The level label stays empty until the spirit's answer arrives, so its first
            // non-empty text marks the load.
            Assert.True(Player.RunUntil(() => Text("chainSkill1/levelText") != ""), game.Printed);
            Assert.Contains("GET /api/USpirits/5", game.Printed);
            // 150 experience at level 2 lies between 100 and 300. Progress is 150 − 100 = 50 of
            // 300 − 100 = 200, and 300 − 150 = 150 remain. The level label joins the level with
            // the skill's n; the name label shows its il.
            Assert.Equal(("2 Tide", "Tide Chain", "50 / 200", "150 Exp"), (Text("chainSkill1/levelText"), Text("chainSkill1/chainSkillNameText"), Text("chainSkill1/progressText"), Text("chainSkill1/nextLevelExpText")));
            Assert.True(GameObject.Find("ChainSkill/chainSkillPanel/chainSkill2/filter").activeSelf); // not opened yet
            Assert.False(GameObject.Find("ChainSkill/chainSkillPanel").transform.Find("chainSkill3").gameObject.activeSelf); // Undine has no third

            var header = GameObject.Find("ChainSkill/organizationHeader").transform;
            header.GetChild(2).Find("button").GetComponent<Button>().onClick.Invoke(); // the second slot's spirit (child 0 is the element the header copies)
            // Spirit 6 has 40 experience at level 1, between 0 and 100, giving "40 / 100".
            // Salamander's single chain skill leaves the second panel hidden.
            Assert.Equal(("1 Blaze", "40 / 100"), (Text("chainSkill1/levelText"), Text("chainSkill1/progressText")));
            Assert.False(GameObject.Find("ChainSkill/chainSkillPanel").transform.Find("chainSkill2").gameObject.activeSelf);
            SceneChanger.Instance.ToTitle();
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
        }
    }
}
