using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // Issue 5: the quest scenes (Tower, Dungeon, Stadium), the party-select panel and its starts through QuestService,
    // the quest list window and the header's AP/BP/DP, on answers each test writes into the data folder. Each test
    // ends on Title.
    [Collection("game")]
    public class QuestTests
    {
        private readonly StartedGame game;

        public QuestTests(StartedGame game) => this.game = game;

        private void Answer(string path, string json)
        {
            var file = Path.Combine(game.Data, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, json);
        }

        // A leader (monster 1, fire) in each of the seven parties, a spirit in each attribute's slot, their master data.
        private void Parties()
        {
            for (var i = 0; i < 7; i++)
                Answer($"api/UParty/Deck/{i}.json", $"{{\"Id\":{100 + i},\"Fav\":false,\"Position\":{i},\"Type\":0,\"UParties\":[{{\"Id\":1,\"Fav\":false,\"Position\":1,"
                    + "\"UMonster\":{\"Id\":50,\"Fav\":false,\"InsideParty\":true,\"InsidePartyPreset\":false,\"Level\":10,\"TotalExp\":0,\"CurrentExp\":0,\"NextExp\":10,\"MMonsterId\":1,\"IsHelper\":false}}]}");
            Answer("api/USpiritSlots.json", "[" + string.Join(",", Enumerable.Range(1, 5).Select(a =>
                $"{{\"Attribute\":{a},\"USpirit\":{{\"Id\":{a},\"Fav\":false,\"MSpiritId\":5,\"Level\":1}}}}")) + "]");
            Answer("api/UUser/Preferences.json", "{\"SelectedPartyIndex\":\"1\"}");
            Answer("api/UUser/Preference/SelectedPartyIndex.PUT.json", "true");
            Answer("api/UFoods.json", "[{\"Id\":21,\"UUserId\":1001,\"MFoodId\":3,\"Stock\":2}]");
            Answer("api/UItems.json", "[{\"Id\":31,\"UUserId\":1001,\"MItemId\":8001,\"Stock\":4,\"OverallStock\":4}]");
            Answer("api/UPartyCategories/ItemAdd.POST.json", "{\"Id\":101,\"Fav\":false,\"Position\":1,\"Type\":0}");
            Answer("api/UPartyCategories/FoodAdd/104/21.POST.json", "{\"Id\":104,\"Fav\":false,\"Position\":1,\"Type\":0}");
            Answer("master/MMonsters.json.json", "[{\"id\":1,\"n\":\"Momotaro\",\"a\":1,\"rmid\":1,\"mlsid\":10,\"ls\":{}}]");
            Answer("master/MSkills.json.json", "[{\"id\":10,\"n\":\"Oni Slayer\",\"d\":\"Attack up\"},{\"id\":11,\"n\":\"Blessing\",\"d\":\"HP up\"}]");
            Answer("master/MSpirits.json.json", "[{\"id\":5,\"n\":\"Spirit\",\"a\":1,\"rmsid\":5,\"mpsid\":11,\"ls\":{}}]");
            var done = false;
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => done = true);
            Assert.True(Player.RunUntil(() => done, 20), game.Printed);
        }

        private static GameObject Obj(string path)
        {
            var names = path.Split('/');
            var found = World.Roots.FirstOrDefault(r => r.activeInHierarchy && r.name == names[0]);
            foreach (var name in names.Skip(1))
            {
                if (found == null) return null;
                found = Enumerable.Range(0, found.transform.childCount).Select(i => found.transform.GetChild(i).gameObject)
                    .FirstOrDefault(c => c.activeInHierarchy && c.name == name);
            }
            return found;
        }

        private static string Text(string path) => Obj(path)?.GetComponent<Text>().text;

        private static void Tap(string path)
        {
            var button = Obj(path);
            Assert.NotNull(button);
            Pointer.Tap(button);
        }

        private bool Got(string request) => Player.RunUntil(() => game.Printed.Contains(request), 10);

        private static void Open(string scene, object context)
        {
            SceneChanger.Instance.Next(scene, context);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10));
        }

        private static void BackToTitle()
        {
            SceneChanger.Instance.ToTitle();
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 10));
        }

        private void Tower(int currentTickets)
        {
            var levels = string.Join(",", Enumerable.Range(1, 12).Select(l =>
                $"{{\"Id\":{l},\"Level\":{l},\"ExitTowerPointsQuantity\":{l * 100},\"IsRewardReceived\":{(l < 2 ? "true" : "false")},\"ClearReward\":{{\"ItemType\":3,\"ItemId\":8001,\"ItemName\":\"AP Potion\",\"Quantity\":{l}}}}}"));
            Answer("api/Towers/1.json", $"{{\"Id\":1,\"CurrentLevel\":2,\"LimitBreakLevel\":0,\"LimitBreakStep\":0,\"CurrentTickets\":{currentTickets},\"CurrentPoints\":150,"
                + "\"CanFightBoss\":true,\"RareBossExist\":false,\"CurrentLevelReward\":{\"ItemType\":3,\"ItemId\":8001,\"ItemName\":\"AP Potion\",\"Quantity\":1},\"Levels\":[" + levels + "]}");
            Answer("api/Towers/1/rivals.json", "{\"TimeUntilNextRefresh\":\"00:10:00\",\"PointsOnDefeat\":100,\"Rivals\":[{\"Id\":41,\"UserName\":\"Rival\",\"UserLevel\":9,\"MonsterId\":1,\"MonsterRarity\":1,\"MonsterLevel\":5,\"IsDefeated\":false}]}");
            Answer("api/Towers/1/start.POST.json", "777");
            Parties();
            Open(UnityConstants.UnitySceneNames.Tower, new TowerScene.Arguments { TowerId = 1 });
            Assert.True(Player.RunUntil(() => Text("Tower/currentLevelPanel/currentLevel") == "2", 10), game.Printed);
        }

        // Job 4 and the tower's start (job 3): current level, points to the next floor, the floors with their rewards;
        // a rival battle with the tickets capped by the tickets held and the points to the next tenth floor.
        [Fact]
        public void TowerShowsItsFloorsAndStartsWithCappedTickets()
        {
            Tower(currentTickets: 20);
            Assert.Equal("20/20", Text("Tower/currentLevelPanel/currentTicket"));
            Assert.Equal("50P", Text("Tower/currentLevelPanel/nextGoalPoint"));
            Assert.Equal("150 / 200", Text("Tower/currentLevelPanel/currentPoint"));
            Assert.Equal(12, World.Roots.First(r => r.name == "Tower").GetComponentsInChildren<TowerLevelData>().Length);

            Tap("Tower/battleButton");
            Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/tickets") == "1" && Text("Tower/partySelectPanel/partyNumber") == "第2PT", 10), game.Printed);
            Assert.Equal("Oni Slayer", Text("Tower/partySelectPanel/leaderSkillNameLabel"));
            Tap("Tower/partySelectPanel/maxButton"); // (1000 - 150) / 100 points to floor 10: 8 tickets, under the 20 held
            Assert.Equal("8", Text("Tower/partySelectPanel/tickets"));
            Assert.Equal("800P", Text("Tower/partySelectPanel/getPoints"));
            Tap("Tower/partySelectPanel/plusButton"); // past the cap: back to one
            Assert.Equal("1", Text("Tower/partySelectPanel/tickets"));
            Tap("Tower/partySelectPanel/minusButton");
            Assert.Equal("8", Text("Tower/partySelectPanel/tickets"));

            Tap("Tower/partySelectPanel/okButton");
            Assert.True(Got("POST /api/Towers/1/start"), game.Printed);
            Assert.Contains("{\"UTowerRivalId\":41,\"UPartyCategoryId\":101,\"TicketsUsed\":8,\"MQuestId\":0}", game.Printed);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Battle, 10));
            BackToTitle();
        }

        // Job 3: paging parties saves the selected index on the server; the item panel puts the chosen items and food
        // on the party; PVP starts through QuestService.
        [Fact]
        public void PartySelectPagesPartiesBringsItemsAndStartsPvp()
        {
            Tower(currentTickets: 3);
            Tap("Tower/battleButton");
            Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/partyNumber") == "第2PT", 10), game.Printed);
            Tap("Tower/partySelectPanel/partyRightButton");
            Assert.True(Got("{\"Value\":\"2\"}"), game.Printed);
            Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/partyNumber") == "第3PT", 10));
            foreach (var shown in new[] { "第2PT", "第1PT", "第5PT" }) // before the first party: the fifth
            {
                Tap("Tower/partySelectPanel/partyLeftButton");
                Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/partyNumber") == shown, 10));
            }

            Tap("Tower/partySelectPanel/item1");
            var panel = "Tower/partySelectPanel/battleItemSelectPanel";
            Assert.True(Player.RunUntil(() => Obj(panel).GetComponentsInChildren<Text>().Any(t => t.text == "×4"), 10), game.Printed);
            var cells = Obj(panel).GetComponentsInChildren<Button>().Where(b => b.name == "templateCellGO(Clone)").ToArray();
            Assert.Equal(2, cells.Length); // the potion, then the food
            Pointer.Tap(cells[0].gameObject);
            Pointer.Tap(cells[0].gameObject); // the same item only once
            Pointer.Tap(cells[1].gameObject);
            Tap(panel + "/decideButton");
            Assert.True(Got("POST /api/UPartyCategories/FoodAdd/104/21"), game.Printed);
            Assert.Contains("POST /api/UPartyCategories/ItemAdd?uPartyCategoryId=104&uItemId1=31&uItemId2=&uItemId3=&uItemId4=", game.Printed);
            Assert.True(Player.RunUntil(() => !Obj("Tower/partySelectPanel").transform.Find("battleItemSelectPanel").gameObject.activeSelf, 10));

            Answer("api/PVP.json", "{\"UPVPUser\":{\"MClassId\":1,\"UUserId\":1001,\"TrophyCount\":0,\"VictoryCount\":0,\"CurrentPVPPoints\":100,\"PVPPointsRestoredAt\":\"2026-12-11T00:00:00\"},\"Classes\":[],\"CurrentClassNumber\":1,\"DefaultPVPPoints\":100,\"DefaultPVPPointsSpentPerBattle\":10,\"UserLeaderId\":1}");
            Answer("api/PVP/start.POST.json", "778");
            Tap("Tower/pvpButton");
            Assert.True(Got("GET /api/PVP "), game.Printed);
            Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/partyNumber") == "第2PT", 10), game.Printed);
            Tap("Tower/partySelectPanel/okButton");
            Assert.True(Got("POST /api/PVP/start"), game.Printed);
            Assert.True(Got("\"UPartyCategoryId\":101}"), game.Printed); // the second party, no rival
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Battle, 10));
            BackToTitle();
        }
    }
}
