/*
 * Runs quest flows end to end on answer files. Each test writes answers with game.Answer, opens a
 * scene with its arguments through Open, and drives it with Tap and Pointer.Tap. It checks labels
 * read by hierarchy path through Text and Obj, and the request lines and bodies in game.Printed,
 * mostly through game.Got. Setup helpers build shared answers: Parties for parties, items and
 * food; Tower for a tower at level 2; Atom for the header's status; QuestList for the event's
 * location and quests. Because the class is IDisposable, xUnit calls Dispose after every test,
 * which puts the answers back and reloads master and user data so the next test in the shared
 * "game" collection starts from them.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Otogi.Tests.Screen;

namespace Otogi.Tests
{
    // The quest scenes (Tower, Dungeon, Stadium), the party-select panel and its starts through QuestService,
    // the quest list window and the header's AP/BP/DP, on answers each test writes into the data folder. Each test
    // ends on Title.
    [Collection("game")]
    public class QuestTests : IDisposable
    {
        /// <summary>
        /// The shared running game. It supplies the answer writer, the data folder and the request
        /// log.
        /// </summary>
        private readonly StartedGame game;

        public QuestTests(StartedGame game) => this.game = game;

        // Puts the data folder back as the test found it, and the user's data and master data read from it.
        public void Dispose()
        {
            game.RestoreAnswers();
            // Counts completions of the two reloads. The wait's result is not asserted, so a slow
            // reload does not fail the finished test.
            var done = 0;
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => done++);
            GlobalDataManager.Instance.UpdateAtom().Subscribe(_ => done++);
            Player.RunUntil(() => done == 2, 20);
        }

        // A leader (monster 1, fire) in each of the seven parties, a spirit in each attribute's slot, their master data.
        private void Parties()
        {
            game.AnswerParties();
            // SelectedPartyIndex "1" is shown as 第2PT, and paging right saves "2" and shows 第3PT,
            // as the tests below assert.
            game.Answer("api/UUser/Preferences.json", "{\"SelectedPartyIndex\":\"1\"}");
            game.Answer("api/UFoods.json", "[{\"Id\":21,\"UUserId\":1001,\"MFoodId\":3,\"Stock\":2}]");
            game.Answer("api/UItems.json", "[{\"Id\":31,\"UUserId\":1001,\"MItemId\":8001,\"Stock\":4,\"OverallStock\":4}]");
            // Answers for the item and food adds on party categories. The 31 and 21 in the later
            // asserted requests are the UItems and UFoods Ids above.
            game.Answer("api/UPartyCategories/ItemAdd.POST.json", "{\"Id\":101,\"Fav\":false,\"Position\":1,\"Type\":0}");
            game.Answer("api/UPartyCategories/FoodAdd/104/21.POST.json", "{\"Id\":104,\"Fav\":false,\"Position\":1,\"Type\":0}");
            // Master data is read again by the refresh below, so this answer takes effect only
            // after it.
            game.Answer("master/MMonsters.json.json", "[{\"id\":1,\"n\":\"Momotaro\",\"a\":1,\"rmid\":1,\"mlsid\":10,\"ls\":{}}]");
            var done = false; // the scenes load the parties and spirits that their panels read themselves
            // The refresh is awaited so that the answers written above are in place before any
            // scene opens.
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => done = true);
            Assert.True(Player.RunUntil(() => done, 20), game.Printed);
        }

        /// <summary>
        /// Builds a tower with the given ticket count and opens it, then waits until the
        /// current-level label reads "2".
        /// </summary>
        private void Tower(int currentTickets)
        {
            // Twelve floors, where floor l exits at l*100 points, only floor 1's reward is already
            // received, and only floor 2 has a quest. For example, l = 2 gives
            // "Id":2,"Level":2,"MQuestId":900,"ExitTowerPointsQuantity":200,"IsRewardReceived":false.
            var levels = string.Join(",", Enumerable.Range(1, 12).Select(l =>
                $"{{\"Id\":{l},\"Level\":{l},{(l == 2 ? "\"MQuestId\":900," : "")}\"ExitTowerPointsQuantity\":{l * 100},\"IsRewardReceived\":{(l < 2 ? "true" : "false")},\"ClearReward\":{{\"ItemType\":3,\"ItemId\":8001,\"ItemName\":\"AP Potion\",\"Quantity\":{l}}}}}"));
            // The player is on floor 2 with 150 points, so floor 2's 200 exit points set the
            // progress shown below.
            game.Answer("api/Towers/1.json", $"{{\"Id\":1,\"CurrentLevel\":2,\"LimitBreakLevel\":0,\"LimitBreakStep\":0,\"CurrentTickets\":{currentTickets},\"CurrentPoints\":150,"
                + "\"CanFightBoss\":true,\"RareBossExist\":false,\"CurrentLevelReward\":{\"ItemType\":3,\"ItemId\":8001,\"ItemName\":\"AP Potion\",\"Quantity\":1},\"Levels\":[" + levels + "]}");
            // One rival, Id 41, worth 100 points when defeated. Its Id is the UTowerRivalId
            // expected in the start body.
            game.Answer("api/Towers/1/rivals.json", "{\"TimeUntilNextRefresh\":\"00:10:00\",\"PointsOnDefeat\":100,\"Rivals\":[{\"Id\":41,\"UserName\":\"Rival\",\"UserLevel\":9,\"MonsterId\":1,\"MonsterRarity\":1,\"MonsterLevel\":5,\"IsDefeated\":false}]}");
            // Start answers for the tower, all with 777 as the body.
            game.Answer("api/Towers/1/start.POST.json", "777");
            Parties();
            Open(UnityConstants.UnitySceneNames.Tower, new TowerScene.Arguments { TowerId = 1 });
            Assert.True(Player.RunUntil(() => Text("Tower/currentLevelPanel/currentLevel") == "2", 10), game.Printed);
        }

        // The tower's start: current level, points to the next floor, the floors with their rewards;
        // a rival battle with the tickets capped by the tickets held and the points to the next tenth floor.
        [Fact]
        public void TowerShowsItsFloorsAndStartsWithCappedTickets()
        {
            // With 20 tickets held, the ticket label reads "20/20".
            Tower(currentTickets: 20);
            Assert.Equal("20/20", Text("Tower/currentLevelPanel/currentTicket"));
            // 200 exit points minus the 150 held gives 50P.
            Assert.Equal("50P", Text("Tower/currentLevelPanel/nextGoalPoint"));
            Assert.Equal("150 / 200", Text("Tower/currentLevelPanel/currentPoint"));
            // One level cell for each of the twelve floors in the answer.
            Assert.Equal(12, World.Roots.First(r => r.name == "Tower").GetComponentsInChildren<TowerLevelData>().Length);

            Tap("Tower/battleButton");
            // The panel opens with one ticket and the saved party (index 1, shown as 第2PT).
            Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/tickets") == "1" && Text("Tower/partySelectPanel/partyNumber") == "第2PT", 10), game.Printed);
            Assert.Equal("Oni Slayer", Text("Tower/partySelectPanel/leaderSkillNameLabel"));
            Tap("Tower/partySelectPanel/maxButton"); // (1000 - 150) / 100 points to floor 10: 8 tickets, under the 20 held
            Assert.Equal("8", Text("Tower/partySelectPanel/tickets"));
            // 8 tickets times 100 points per defeat gives 800P.
            Assert.Equal("800P", Text("Tower/partySelectPanel/getPoints"));
            Tap("Tower/partySelectPanel/plusButton"); // past the cap: back to one
            Assert.Equal("1", Text("Tower/partySelectPanel/tickets"));
            // From one ticket, minus wraps back to the cap of 8.
            Tap("Tower/partySelectPanel/minusButton");
            Assert.Equal("8", Text("Tower/partySelectPanel/tickets"));

            Tap("Tower/partySelectPanel/okButton");
            Assert.True(game.Got("POST /api/Towers/1/start"), game.Printed);
            // The second party's category is 101. A rival battle sends MQuestId 0.
            Assert.Contains("{\"UTowerRivalId\":41,\"UPartyCategoryId\":101,\"TicketsUsed\":8,\"MQuestId\":0}", game.Printed);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Battle, 10));
            BackToTitle();
        }

        // The tower's boss: the boss performance, hidden until the boss button, plays on the loaded floor
        // backgrounds (the first one, here 1 pixel wide); then the current floor's quest, no rival, the tickets hidden.
        [Fact]
        public void TowerBossStartsTheFloorsQuest()
        {
            // Answers for three boss-floor background images, one per n.
            for (var n = 1; n <= 3; n++) game.Answer($"static/sp/tower/1/bg_bossfloor_{n}.png.json", $"xPNG\r\n\u001a\n\0\0\0\rIHDR\0\0\0{(char)n}\0\0\0\u0001");
            // ExceptionsLoggedDuring collects what was logged while the tower loaded. Loading it
            // with these backgrounds must log no exception.
            Assert.Empty(ExceptionsLoggedDuring(() => Tower(currentTickets: 3)));
            Tap("Tower/bossButton");
            Assert.True(Player.RunUntil(() => Obj("Tower/bossPerformance/backgroundImage")?.GetComponent<Image>().sprite?.rect.width == 1, 10), game.Printed);
            Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/partyNumber") == "第2PT", 10), game.Printed);
            // The boss start hides the ticket controls.
            Assert.False(Obj("Tower/partySelectPanel").transform.Find("TicketsObj").gameObject.activeSelf);
            Tap("Tower/partySelectPanel/okButton");
            // The boss start sends floor 2's quest 900 with a single ticket.
            Assert.True(game.Got("{\"UPartyCategoryId\":101,\"TicketsUsed\":1,\"MQuestId\":900}"), game.Printed);
            BackToTitle();
        }

        // Paging parties saves the selected index on the server; the item panel puts the chosen items and food
        // on the party; PVP starts through QuestService.
        [Fact]
        public void PartySelectPagesPartiesBringsItemsAndStartsPvp()
        {
            // Three tickets are enough here. This test does not use the ticket controls.
            Tower(currentTickets: 3);
            Tap("Tower/battleButton");
            Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/partyNumber") == "第2PT", 10), game.Printed);
            Tap("Tower/partySelectPanel/partyRightButton");
            // The paged index is saved as a string value in the request body.
            Assert.True(game.Got("{\"Value\":\"2\"}"), game.Printed);
            Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/partyNumber") == "第3PT", 10));
            foreach (var shown in new[] { "第2PT", "第1PT", "第5PT" }) // before the first party: the fifth
            {
                Tap("Tower/partySelectPanel/partyLeftButton");
                Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/partyNumber") == shown, 10));
            }

            Tap("Tower/partySelectPanel/item1");
            var panel = "Tower/partySelectPanel/battleItemSelectPanel";
            // "×4" is the stock of item 31, shown once the item list has loaded.
            Assert.True(Player.RunUntil(() => Obj(panel).GetComponentsInChildren<Text>().Any(t => t.text == "×4"), 10), game.Printed);
            var cells = Obj(panel).GetComponentsInChildren<Button>().Where(b => b.name == "templateCellGO(Clone)").ToArray();
            Assert.Equal(2, cells.Length); // the potion, then the food
            Pointer.Tap(cells[0].gameObject);
            Pointer.Tap(cells[0].gameObject); // the same item only once
            Pointer.Tap(cells[1].gameObject);
            Tap(panel + "/decideButton");
            // Food 21 goes on the party in view. The request path uses category 104 for 第5PT, just
            // as 101 stands for 第2PT.
            Assert.True(game.Got("POST /api/UPartyCategories/FoodAdd/104/21"), game.Printed);
            // Item 31 fills slot 1 only, although its cell was tapped twice. The other three slots
            // are sent empty.
            Assert.Contains("POST /api/UPartyCategories/ItemAdd?uPartyCategoryId=104&uItemId1=31&uItemId2=&uItemId3=&uItemId4=", game.Printed);
            Assert.True(Player.RunUntil(() => !Obj("Tower/partySelectPanel").transform.Find("battleItemSelectPanel").gameObject.activeSelf, 10));

            // PVP status and start answers, written just before the PVP button is pressed.
            game.Answer("api/PVP.json", "{\"UPVPUser\":{\"MClassId\":1,\"UUserId\":1001,\"TrophyCount\":0,\"VictoryCount\":0,\"CurrentPVPPoints\":100,\"PVPPointsRestoredAt\":\"2026-12-11T00:00:00\"},\"Classes\":[],\"CurrentClassNumber\":1,\"DefaultPVPPoints\":100,\"DefaultPVPPointsSpentPerBattle\":10,\"UserLeaderId\":1}");
            game.Answer("api/PVP/start.POST.json", "778");
            Tap("Tower/pvpButton");
            // The trailing space matches only the plain GET, not the longer /api/PVP/start path.
            Assert.True(game.Got("GET /api/PVP "), game.Printed);
            Assert.True(Player.RunUntil(() => Text("Tower/partySelectPanel/partyNumber") == "第2PT", 10), game.Printed);
            Tap("Tower/partySelectPanel/okButton");
            Assert.True(game.Got("POST /api/PVP/start"), game.Printed);
            Assert.True(game.Got("\"UPartyCategoryId\":101}"), game.Printed); // the second party, no rival
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Battle, 10));
            BackToTitle();
        }
    
        // The header's values: AP with its countdown to the next point, BP points, DP hidden outside the dungeon.
        private void Atom()
        {
            // Stamina 25 of 30, restored one minute before the server time. BP 3 of 5, restored
            // ten minutes before it. DP 6 against a maximum of 5.
            game.Answer("api/UUser/atom.json", "{\"UUserId\":1001,\"TorvatraUserId\":\"1001\",\"Name\":\"Player\",\"CurrentActionPoints\":25,\"ActionPointsRestoredAt\":\"2026-12-11T00:00:00\","
                + "\"Money\":5000,\"Gem\":10,\"FreeGem\":100,\"Level\":1,\"TotalExp\":0,\"TutorialStatus\":0,\"AcademyStatus\":0,\"HomeViewMMonsterId\":1,\"MasterMute\":false,\"ClientVersion\":0,"
                + "\"ViewStaminaStatus\":{\"CurrentStamina\":25,\"MaxStamina\":30,\"OriginRestoredAt\":\"2026-12-11T11:59:00\",\"ServerTime\":\"2026-12-11T12:00:00\",\"OriginStamina\":20},"
                + "\"ViewBattlePointsStatus\":{\"CurrentBattlePoints\":3,\"MaxBattlePoints\":5,\"OriginRestoredAt\":\"2026-12-11T11:50:00\",\"ServerTime\":\"2026-12-11T12:00:00\",\"OriginBattlePoints\":3},"
                + "\"ViewDungeonPointsStatus\":{\"CurrentDungeonPoints\":6,\"MaxDungeonPoints\":5,\"OriginRestoredAt\":\"2026-12-11T11:50:00\",\"ServerTime\":\"2026-12-11T12:00:00\",\"OriginDungeonPoints\":6},"
                + string.Join(",", new[] { "Monster", "Spirit", "Skill", "Weapon", "Accessory", "Reserve" }.Select((p, i) => $"\"Possession{p}\":{{\"Current\":{i + 1},\"Max\":100}}")) + "}");
            var done = false;
            // The header reads the user's data only after this reload.
            GlobalDataManager.Instance.UpdateAtom().Subscribe(_ => done = true);
            Assert.True(Player.RunUntil(() => done, 10), game.Printed);
        }

        // The stadium's days left and points, the participation reward, the ranking (the top list, then the
        // own bracket), the header's AP/BP; the quest panel starts the stadium's quest through QuestService.
        [Fact]
        public void StadiumShowsPointsRewardRankingAndStartsItsQuest()
        {
            // Atom comes first, so the header shows these values once the stadium opens.
            Atom();
            Parties();
            // The end is 10.5 days ahead in sortable ISO format. The days-left label shows 10,
            // without the half day.
            var end = DateTime.Now.AddDays(10.5).ToString("s");
            game.Answer("api/Events/301.json", "{\"Id\":301,\"EventType\":0,\"StartDate\":\"2026-12-01T00:00:00\",\"EndDate\":\"" + end + "\",\"ShowLandingPage\":false,\"Order\":1,"
                + "\"HasUsersCollaborationMissions\":false,\"IsFirstVisit\":false,\"Currency\":[],\"DisplaySpines\":[],\"Stadium\":{\"EndDate\":\"" + end + "\",\"CurrentAchievement\":123456,"
                + "\"MQuestId\":901,\"Rewards\":[{\"RewardType\":0,\"ItemId\":1,\"ItemType\":8,\"Quantity\":50}]}}");
            // The score falls as rank rises. For example, rank 57 gives 943.
            string Entry(int user, int rank, string name) => $"{{\"UUserId\":{user},\"Rank\":{rank},\"Score\":{1000 - rank},\"Level\":30,\"Name\":\"{name}\",\"Introduction\":\"hi\",\"IsFriend\":false,\"MMonsterId\":1,\"Party\":[]}}";
            game.Answer("api/Events/301/ranking.json", $"{{\"ThisWeekQuestName\":\"Oni King\",\"PreviousWeekQuestName\":\"Old King\",\"ThisWeekTopPlayers\":[{Entry(2, 1, "Top")},{Entry(3, 2, "Second")}],"
                + $"\"PreviousWeekTopPlayers\":[],\"ThisWeekUserBracketPlayers\":[{Entry(1001, 57, "Player")}],\"PreviousWeekUserBracketPlayers\":[]}}");
            game.Answer("api/Quests/901.json", "{\"Name\":\"Stadium Battle\",\"ApCost\":0,\"BpCost\":1,\"DpCost\":0,\"CanParticipate\":true,\"Type\":2,\"FirstClearReward\":[],"
                + "\"Missions\":[{\"Name\":\"Win\",\"IsCompleted\":false,\"Reward\":{\"ItemType\":8,\"ItemId\":1,\"ItemName\":\"Gem\",\"Quantity\":5}}],\"HasBoss\":true,\"CompleteCount\":0,\"Difficulty\":3,\"IsHelperAllowed\":false,\"IsHidden\":false}");
            // checkConditions first refuses the start. It is answered again further down to allow
            // it.
            game.Answer("api/Quests/901/checkConditions.json", "{\"CanStart\":false,\"FailedConditions\":16384}"); // NotEnoughDungeonPoints
            // Start answer for quest 901, with battle id 555.
            game.Answer("api/Quests/901/start.POST.json", "{\"BattleId\":555,\"QuestType\":2,\"FailedReason\":0}");

            // Log length before opening, so the check below looks only at requests made after the
            // scene opened.
            var before = game.Printed.Length;
            Open(UnityConstants.UnitySceneNames.Stadium, new CountryMapScene.Arguments { WorldID = 301 });
            // CurrentAchievement 123456 is shown with a thousands separator and a trailing space.
            Assert.True(Player.RunUntil(() => Text("Stadium/MyPoint") == "123,456 ", 10), game.Printed);
            Assert.Contains("GET /api/USpiritSlots", game.Printed[before..]); // the scene loads what its quest panel reads
            Assert.Equal("10", Text("Stadium/LimitDays"));
            // The participation reward is reported in an OK dialog whose last line carries the
            // reward's quantity of 50.
            Assert.True(Player.RunUntil(() => Obj("OKDialog") != null, 10));
            Assert.StartsWith("已領取參加獎\n", Text("OKDialog/messageLabel"));
            Assert.EndsWith("×50", Text("OKDialog/messageLabel"));
            Tap("OKDialog/okButton");

            // From CurrentStamina 25 and MaxStamina 30 in the atom answer.
            Assert.Equal("25/30", Text("Stadium/allParameters/apGageValue"));
            // 10 AP to go at 3 min each, 1 min passed: 2 min to the next; 2 BP at 30 min each, 10 min passed: 20 min
            int Seconds(string timer) => (int)TimeSpan.ParseExact(Text("Stadium/allParameters/" + timer), "mm\\:ss", null).TotalSeconds;
            var ap = Seconds("apTimer");
            // The range allows for the time that has passed since the atom was read.
            Assert.InRange(ap, 100, 120);
            Assert.InRange(Seconds("bpTimer"), 20 * 60 - 20, 20 * 60);
            // Three BP points are lit out of five images.
            Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(1, 5).Select(i => Obj($"Stadium/allParameters/bpPoint{i}").GetComponent<Image>().enabled));
            var time = Player.Time;
            ap = Seconds("apTimer");
            Assert.True(Player.RunUntil(() => Player.Time >= time + 3));
            Assert.InRange(ap - Seconds("apTimer"), 2, 4); // counts down with the clock

            Tap("Stadium/rankingButton");
            Assert.True(Player.RunUntil(() => Text("Stadium/rankingWindow/bossName") == "Oni King", 10), game.Printed);
            string[] Names() => Obj("Stadium/rankingWindow").GetComponentsInChildren<RankingCell>().Select(c => c.transform.Find("playerName").GetComponent<Text>().text).ToArray();
            Assert.Equal(new[] { "Top", "Second" }, Names());
            var toggles = Enumerable.Range(0, Obj("Stadium/rankingWindow").transform.childCount).Select(i => Obj("Stadium/rankingWindow").transform.GetChild(i).gameObject).Where(c => c.name == "button").ToArray();
            Pointer.Tap(toggles[3]); // the own bracket
            Assert.True(Player.RunUntil(() => Names().SequenceEqual(new[] { "Player" }), 10));
            Tap("Stadium/rankingWindow/closeButton");

            Tap("Stadium/battleButton");
            // The title comes from the quest's own detail answer, not from any list.
            Assert.True(Player.RunUntil(() => Text("Stadium/partySelectPanel/questCell/titleLabel") == "Stadium Battle", 10), game.Printed);
            // BpCost 1 in the quest answer, shown as the BP cost label.
            Assert.Equal("消耗BP：1", Text("Stadium/partySelectPanel/questCell/costLabel"));
            // Stars are counted by their enabled Image.
            Assert.Equal(3, Enumerable.Range(1, 5).Count(i => Obj($"Stadium/partySelectPanel/questCell/star{i}").GetComponent<Image>().enabled)); // difficulty 3
            Assert.True(Player.RunUntil(() => !Obj("Stadium/partySelectPanel/member2").GetComponent<Image>().enabled, 10), game.Printed); // one member
            Assert.True(Obj("Stadium/partySelectPanel/member1").GetComponent<Image>().enabled); // the party's leader
            // The first mission comes from the answer. The second slot shows the empty-mission
            // text.
            Assert.Equal(("Win", "沒有任務"), (Text("Stadium/partySelectPanel/mission1missionDescription"), Text("Stadium/partySelectPanel/mission2missionDescription")));
            Tap("Stadium/partySelectPanel/goButton");
            // With the start refused, the DP shortage dialog appears and no start request is sent.
            Assert.True(Player.RunUntil(() => Text("OKDialog/messageLabel") == "DP不足\n無法前往關卡。", 10), game.Printed);
            Assert.DoesNotContain("POST /api/Quests/901/start", game.Printed);
            Tap("OKDialog/okButton");
            // Rewrites the condition check to allow the start before the panel is opened again.
            game.Answer("api/Quests/901/checkConditions.json", "{\"CanStart\":true,\"FailedConditions\":0}");
            Tap("Stadium/partySelectPanel/backButton"); // opened again: one go-button, one start
            Tap("Stadium/battleButton");
            Assert.True(Player.RunUntil(() => Obj("Stadium/partySelectPanel") != null, 10), game.Printed);
            // Log length before the second go press, used by the single-match check below.
            before = game.Printed.Length;
            Tap("Stadium/partySelectPanel/goButton");
            Assert.True(game.Got("POST /api/Quests/901/start"), game.Printed);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Battle, 10));
            // Regex.Matches counts the start requests sent after the second go press. Exactly one
            // must be found.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(game.Printed[before..], "POST /api/Quests/901/start"));
            // The start body also carries a location id.
            Assert.True(game.Got("\"MLocationId\":"), game.Printed);
            BackToTitle();
        }
    
        /// <summary>
        /// Three quests in this order. 902 allows helpers, and 903 has Type 1 and a BP cost. The
        /// cell index in StartFromQuestList relies on this order.
        /// </summary>
        private const string Quests = "[{\"Id\":901,\"Name\":\"Stadium Battle\",\"ApCost\":10,\"BpCost\":0,\"DpCost\":0,\"Difficulty\":3,\"HasBoss\":true,\"CompleteCount\":0,"
            + "\"CanParticipate\":true,\"IsHelperAllowed\":false,\"IsHidden\":false,\"Type\":0,\"ThumbnailMonsterId\":1,\"FirstClearReward\":[{\"ItemType\":8,\"ItemId\":1,\"ItemName\":\"Gem\",\"Quantity\":5}]},"
            + "{\"Id\":902,\"Name\":\"Second Bout\",\"ApCost\":12,\"BpCost\":0,\"DpCost\":0,\"Difficulty\":4,\"HasBoss\":false,\"CompleteCount\":0,"
            + "\"CanParticipate\":true,\"IsHelperAllowed\":true,\"IsHidden\":false,\"Type\":0,\"FirstClearReward\":[]},"
            + "{\"Id\":903,\"Name\":\"Raid Boss\",\"ApCost\":0,\"BpCost\":1,\"DpCost\":0,\"Difficulty\":5,\"HasBoss\":true,\"CompleteCount\":0,"
            + "\"CanParticipate\":true,\"IsHelperAllowed\":false,\"IsHidden\":false,\"Type\":1,\"FirstClearReward\":[]}]";

        // The world's map lists its locations (locked ones can't be opened); a location opens the quest list window
        // with its quests' names, AP and difficulty.
        [Fact]
        public void CountryMapListsLocationsAndTheirQuests()
        {
            // Location 3011 is unlocked. 3012 is new but locked.
            game.Answer("api/Worlds/301.json", "{\"Id\":301,\"WorldType\":0,\"Name\":\"Stadium World\",\"DisplayPattern\":0,\"Locations\":["
                + "{\"Id\":3011,\"Name\":\"Colosseum\",\"HasCampaign\":false,\"IsNew\":false,\"AreAllMissionsComplete\":false,\"IsUnlocked\":true},"
                + "{\"Id\":3012,\"Name\":\"Arena\",\"HasCampaign\":false,\"IsNew\":true,\"AreAllMissionsComplete\":false,\"IsUnlocked\":false}]}");
            game.Answer("api/Locations/3011.json", "{\"Id\":3011,\"Name\":\"Colosseum\",\"IsUnlocked\":true,\"Quests\":" + Quests + "}");
            Open(UnityConstants.UnitySceneNames.CountryMap, new CountryMapScene.Arguments { WorldID = 301 });
            Assert.True(Player.RunUntil(() => Text("CountryMap/location3011") == "Colosseum", 10), game.Printed);
            Assert.Equal("Arena", Text("CountryMap/location3012"));
            // A locked location is listed but its button cannot be used.
            Assert.False(Obj("CountryMap/location3012").GetComponent<Button>().interactable);
            Tap("CountryMap/location3011");
            // Waits until all three quests have been built into cells in the window.
            Assert.True(Player.RunUntil(() => Obj("CountryMap/questListWindow").GetComponentsInChildren<Text>().Count(t => t.name == "TitleLabel") == 3, 10), game.Printed);
            var cells = Obj("CountryMap/questListWindow").GetComponentsInChildren<Text>();
            Assert.Equal(new[] { "Stadium Battle", "Second Bout", "Raid Boss" }, cells.Where(t => t.name == "TitleLabel").Select(t => t.text));
            // Each ApCost formatted into the AP label, for example 12 gives "消耗AP：12".
            Assert.Equal(new[] { "消耗AP：10", "消耗AP：12", "消耗AP：0" }, cells.Where(t => t.name == "APLabel").Select(t => t.text));
            Assert.Equal(new[] { "難易度：3", "難易度：4", "難易度：5" }, cells.Where(t => t.name == "DifficultyLabel").Select(t => t.text));
            BackToTitle();
        }

        // The Boss Room's quests (the event's quest list): their details and starts, a helper to choose.
        private void QuestList()
        {
            // Every quest gets the same generic detail answer and a start answer with battle id
            // 556.
            Parties();
            game.Answer("api/Locations/701.json", "{\"Id\":701,\"Name\":\"Boss Room\",\"IsUnlocked\":true,\"Quests\":" + Quests + "}");
            foreach (var id in new[] { 901, 902, 903 })
            {
                game.Answer($"api/Quests/{id}.json", "{\"Name\":\"Quest\",\"ApCost\":10,\"BpCost\":0,\"DpCost\":0,\"CanParticipate\":true,\"Type\":0,\"FirstClearReward\":[],\"Missions\":[],"
                    + "\"HasBoss\":false,\"CompleteCount\":0,\"Difficulty\":3,\"IsHelperAllowed\":false,\"IsHidden\":false}");
                game.Answer($"api/Quests/{id}/start.POST.json", "{\"BattleId\":556,\"QuestType\":0,\"FailedReason\":0}");
            }
            // Helper 70 is the SupportUMonsterId expected in the start body when the helper is
            // chosen.
            game.Answer("api/Quest/HelperList.json", "[{\"UUserId\":7,\"UMonsterId\":70,\"MMonsterId\":1,\"NativeMSkillId\":10,\"PlayerName\":\"Friend\",\"PlayerLevel\":40,\"IsFriend\":true}]");
        }

        // From the event's footer: the quest list, the quest's cell, the party-select panel's ok (and the helper); the
        // start (the raid of one's own through its participation) goes to QuestService, then to the Battle scene.
        private void StartFromQuestList(int quest, bool helper)
        {
            Open(UnityConstants.UnitySceneNames.UnisonEvent, new UnisonEventScene.Arguments { EventId = 7 });
            // memberText only reads "2/4" after the event data has arrived.
            Assert.True(Player.RunUntil(() => Text("UnisonEvent/roomPanel/memberText") == "2/4", 10), game.Printed); // the event is read
            Tap("UnisonEvent/sceneFooter/questButton");
            var list = "UnisonEvent/sceneFooter/questListPanel";
            // Waits until the list holds one clone per quest.
            Assert.True(Player.RunUntil(() => Obj(list)?.GetComponentsInChildren<Button>().Count(b => b.name == "templateCellGO(Clone)") == 3, 10), game.Printed);
            // quest - 901 turns the quest id into a cell index. For example, 902 taps the second
            // cell.
            Pointer.Tap(Obj(list).GetComponentsInChildren<Button>().Where(b => b.name == "templateCellGO(Clone)").ElementAt(quest - 901).gameObject);
            Assert.True(Player.RunUntil(() => Text(list + "/partySelectPanel/partyNumber") == "第2PT", 10), game.Printed);
            Tap(list + "/partySelectPanel/okButton");
            // Only 902 allows helpers, so its ok button opens the helper list first.
            if (helper)
            {
                Assert.True(Player.RunUntil(() => Text(list + "/partySelectPanel/helperSelectPanel/templateCellGO(Clone)") == "Friend Lv.40 (好友)", 10), game.Printed);
                Tap(list + "/partySelectPanel/helperSelectPanel/templateCellGO(Clone)");
            }
            // Quest 903 goes through raidParticipate. The others use start.
            Assert.True(game.Got(quest == 903 ? "POST /api/Quests/903/raidParticipate" : $"POST /api/Quests/{quest}/start"), game.Printed);
            // The second party (category 101) and location 701, plus helper 70 when one was
            // chosen.
            Assert.True(game.Got(helper ? "{\"PlayerPartyCategoryId\":101,\"MLocationId\":701,\"SupportUMonsterId\":70}" : "{\"PlayerPartyCategoryId\":101,\"MLocationId\":701}"), game.Printed);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Battle, 10));
        }

        // From an event's quest list: a quest without helpers starts with the chosen party; one that allows them
        // opens the helper list, and the chosen helper goes with the party to QuestService.
        [Fact]
        public void QuestListStartsWithThePartyOrAChosenHelper()
        {
            QuestList();
            StartFromQuestList(901, helper: false);
            StartFromQuestList(902, helper: true);
            // An empty body with a 404 status makes the location read fail.
            game.Answer("api/Locations/701.json", ""); // a location that can't be read: the list still closes
            game.Answer("api/Locations/701.status", "404");
            Open(UnityConstants.UnitySceneNames.UnisonEvent, new UnisonEventScene.Arguments { EventId = 7 });
            Assert.True(Player.RunUntil(() => Text("UnisonEvent/roomPanel/memberText") == "2/4", 10), game.Printed);
            var before = game.Printed.Length;
            Tap("UnisonEvent/sceneFooter/questButton");
            // Checks only the requests logged after the quest button was pressed.
            Assert.True(Player.RunUntil(() => game.Printed[before..].Contains("GET /api/Locations/701"), 10), game.Printed);
            // A fixed pause after the failed read and before the back press. The result is
            // ignored.
            Player.RunUntil(() => false, 0.3);
            Tap("UnisonEvent/sceneFooter/questListPanel/backButton");
            // The panel must disappear from the scene after the back press, even though its
            // location failed to load.
            Assert.True(Player.RunUntil(() => Obj("UnisonEvent/sceneFooter/questListPanel") == null, 10));
            BackToTitle();
        }

        // The raid of one's own from the quest list is battle 7 as a raid (BattleMode 2, RaidBattle): its turn
        // timer shows the raid's turn time left (State_LogicViewUpdate key 3) and counts down with it.
        [Fact]
        public void RaidFromTheQuestListPlaysItsTurnWithTheTimer()
        {
            QuestList();
            // 903's participation answer, starting battle 7 as a raid quest type.
            game.Answer("api/Quests/903/raidParticipate.POST.json", "{\"BattleId\":7,\"QuestType\":1,\"FailedReason\":0}");
            game.Answer("api/UStamps.json", "[]");
            // Reads the saved battle init answer and switches BattleMode from 1 to 2 before the
            // battle starts.
            game.Answer("battle/init.json", File.ReadAllText(Path.Combine(game.Data, "battle/init.json")).Replace("\"BattleMode\": 1", "\"BattleMode\": 2"));
            // Builds the timer packet text: key 3, a byte 1, then the turn time left in
            // milliseconds.
            string Timer(int milliseconds) => $"packet State_LogicViewUpdate\nint 3\nbyte 1\nint {milliseconds}\n";
            // 30000 ms is shown as "30" seconds with a full gauge.
            game.Answer("battle/2-timer.txt", Timer(30000)); // with turn 1
            // Sent after the turn transition. 24000 ms out of the first turn's 30000 gives the 0.8
            // gauge checked below.
            game.Answer("battle/4-timer.txt", "after EndTurnTransition\n" + Timer(24000)); // with turn 2
            StartFromQuestList(903, helper: false);
            var timer = "Battle/objectManager/Turn/";
            Assert.True(Player.RunUntil(() => Text(timer + "seconds") == "30", 20), game.Printed);
            Assert.Equal(1f, Obj(timer + "gage").GetComponent<Image>().fillAmount);
            Assert.True(Player.RunUntil(() => Text(timer + "seconds") == "24", 20), game.Printed);
            // 24000 / 30000 = 0.8, so the gauge shows the time left as a share of the first turn's
            // time.
            Assert.Equal(0.8f, Obj(timer + "gage").GetComponent<Image>().fillAmount);
            BackToTitle();
        }
    }
}
