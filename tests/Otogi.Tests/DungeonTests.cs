/*
 * Drives the Dungeon scene against canned server answers that game.Answer installs before each
 * screen asks for them. The test reads the map, header, reward panel, rule window and market. It
 * then opens one quest twice and starts it once, first with a failing condition check and then
 * with a passing one. Dispose puts the answers back and reloads master data, parties and the atom,
 * so the shared game seen by later tests matches what it was before. Party must run before the
 * scene loads, because the scene reads the master monsters and parties when it starts.
 */
using System.Text.RegularExpressions;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Otogi.Tests.Screen;

namespace Otogi.Tests
{
    // The Dungeon. The map's quests with their medals, the stars and star rewards with the days left,
    // the unread-story prompt, the description (its rule window closes on a missing page) and market; a quest's
    // missions and monster ranking; the start checks the conditions (not enough DP: the message) and goes through
    // QuestService once, though the quest was opened twice. Ends on Title.
    [Collection("game")]
    public class DungeonTests : IDisposable
    {
        private readonly StartedGame game;

        public DungeonTests(StartedGame game) => this.game = game;

        /// <summary>
        /// Runs after the test whether it passed or not, so the answers the test replaced do not
        /// leak into other tests in the "game" collection.
        /// </summary>
        public void Dispose()
        {
            // Restoring the answers alone is not enough: the managers still hold the data they
            // already fetched, so each of them is refreshed below.
            game.RestoreAnswers();
            // Each of the three subscriptions adds one to done when it reports. The wait below
            // ends at 3, or when the time allowed runs out, and its result is not asserted.
            var done = 0;
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => done++);
            GlobalDataManager.Instance.UpdateUPartys().Subscribe(_ => done++);
            GlobalDataManager.Instance.UpdateAtom().Subscribe(_ => done++);
            Player.RunUntil(() => done == 3, 20);
        }

        // The dungeon's party is the seventh (index 6): a leader, monster 1, with its spirit.
        private void Party()
        {
            // Installs the party answers, empty food and item lists, and a two-monster master
            // table, then refreshes master data so the managers read them.
            game.AnswerParties();
            game.Answer("api/UFoods.json", "[]");
            game.Answer("api/UItems.json", "[]");
            // Two monsters with ids 1 and 2. Later, the ranking names monster 1 as Momotaro, and
            // the restricted list names monster 2.
            game.Answer("master/MMonsters.json.json", "[{\"id\":1,\"n\":\"Momotaro\",\"a\":1,\"rmid\":1,\"mlsid\":10,\"ls\":{}},{\"id\":2,\"n\":\"Kintaro\",\"a\":2,\"rmid\":2,\"mlsid\":10,\"ls\":{}}]");
            var done = 0;
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => done++);
            Assert.True(Player.RunUntil(() => done == 1, 20), game.Printed);
        }

        [Fact]
        public void MapShowsQuestsStarsAndRewardsAndAQuestStartsThroughQuestService()
        {
            Party();
            // The end is set five and a half days from now in the sortable "s" format. The reward
            // panel later shows "5", so the half day is dropped from the days-left count.
            var end = DateTime.Now.AddDays(5.5).ToString("s");
            // Quest 951 has two of its three missions done and quest 952 has one, so the stars
            // shown are 2 + 1 = 3. The first reward is already received; the second needs 6 stars.
            game.Answer("api/Dungeons/1.json", "{\"Id\":1,\"MEventId\":401,\"PhaseStartDate\":\"2026-12-01T00:00:00\",\"PhaseEndDate\":\"" + end + "\",\"Currency\":[],\"MSceneId\":3001,"
                + "\"Quests\":[{\"Id\":951,\"MissionCompleteStatus\":[true,true,false]},{\"Id\":952,\"MissionCompleteStatus\":[true,false,false]}],"
                + "\"Rewards\":[{\"Order\":1,\"IsReceived\":true,\"StarsRequired\":2,\"ItemId\":1,\"ItemType\":8,\"Quantity\":10},{\"Order\":2,\"IsReceived\":false,\"StarsRequired\":6,\"ItemId\":1,\"ItemType\":8,\"Quantity\":50}]}");
            game.Answer("api/Dungeons/1/restrictedMonsters.json", "[{\"RootMMonsterId\":2}]");
            game.Answer("api/Events/401.json", "{\"Id\":401,\"EventType\":0,\"StartDate\":\"2026-12-01T00:00:00\",\"EndDate\":\"" + end + "\",\"ShowLandingPage\":false,\"Order\":1,"
                + "\"HasUsersCollaborationMissions\":false,\"IsFirstVisit\":false,\"Currency\":[],\"DisplaySpines\":[]}");
            // This adventure shares MSceneId 3001 with the dungeon, and its name is what the
            // unread-story prompt quotes later.
            game.Answer("api/UAdventures/Worlds/401.json", "{\"Type\":0,\"Adventures\":[{\"Name\":\"Into the Depths\",\"MSceneId\":3001,\"IsAvailable\":true}]}");
            // Quest 951 costs 1 DP and has only one mission, so the panel's second mission slot
            // shows its empty-mission text.
            game.Answer("api/Quests/951.json", "{\"Name\":\"Depth 1\",\"ApCost\":0,\"BpCost\":0,\"DpCost\":1,\"CanParticipate\":true,\"Type\":3,\"FirstClearReward\":[],"
                + "\"Missions\":[{\"Name\":\"Win\",\"IsCompleted\":true,\"Reward\":{\"ItemType\":8,\"ItemId\":1,\"ItemName\":\"Gem\",\"Quantity\":5}}],\"HasBoss\":false,\"CompleteCount\":1,\"Difficulty\":2,\"IsHelperAllowed\":false,\"IsHidden\":false}");
            game.Answer("api/Quests/951/ranking.json", "[{\"RootMMonsterId\":1,\"UsePercent\":42.5}]");
            // The start check fails at first. The answer is swapped for a passing one only after
            // the failure dialog has been checked.
            game.Answer("api/Quests/951/checkConditions.json", "{\"CanStart\":false,\"FailedConditions\":16384}"); // NotEnoughDungeonPoints
            game.Answer("api/Quests/951/start.POST.json", "{\"BattleId\":556,\"QuestType\":3,\"FailedReason\":0}");

            var atom = File.ReadAllText(Path.Combine(game.Data, "api", "UUser", "atom.json")); // BP 3 of 5 (the next in 26 minutes), DP full
            // The pattern matches the ViewBattlePointsStatus object up to its first closing brace,
            // so it only works while that object has no nested braces. Its replacement sets BP to
            // 3 of 5.
            game.Answer("api/UUser/atom.json", Regex.Replace(atom, "\"ViewBattlePointsStatus\": \\{[^}]*\\}", "\"ViewBattlePointsStatus\":{\"CurrentBattlePoints\":3,\"MaxBattlePoints\":5,"
                + "\"OriginRestoredAt\":\"2026-12-11T11:56:00\",\"ServerTime\":\"2026-12-11T12:00:00\",\"OriginBattlePoints\":3}"));
            // The atom is pushed before the scene opens, and the wait below confirms the new BP
            // value has arrived.
            GlobalDataManager.Instance.UpdateAtom().Subscribe();
            Assert.True(Player.RunUntil(() => GlobalDataManager.Instance.Atom.Value.ViewBattlePointsStatus.CurrentBattlePoints == 3, 10));

            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Dungeon, null); // it loads the parties and spirit slots itself
            Assert.True(Player.RunUntil(() => Text("Dungeon/dungeonRewardPanel/hasStars") == "3", 10), game.Printed);
            Assert.True(Player.RunUntil(() => Text("Dungeon/allParameters/dpGageValue") == "5/5", 10)); // the header's DP shown, its BP counting down
            // Ninety frames let the BP countdown tick, so its label has been formatted as minutes
            // and seconds before it is matched.
            Player.RunFrames(90);
            Assert.Matches(@"^\d\d:\d\d$", Text("Dungeon/allParameters/bpTimer"));
            Assert.Equal("5", Text("Dungeon/dungeonRewardPanel/limitDays"));
            // The medals are flattened pin by pin and then a, b, c, giving six flags. These must
            // equal the two MissionCompleteStatus arrays joined: true, true, false, true, false,
            // false.
            Assert.Equal(new[] { true, true, false, true, false, false }, new[] { 1, 2 }.SelectMany(p => new[] { "a", "b", "c" }.Select(m => Obj($"Dungeon/dungeonPin{p}/medal{p}{m}") != null)));
            Assert.True(Player.RunUntil(() => Text("Dungeon/episodeConfirmWindow/message")?.Contains("【Into the Depths】") == true, 10), game.Printed);
            Tap("Dungeon/episodeConfirmWindow/cancelButton");
            // Both requests are checked before the window is expected to close, showing that it
            // asked for the page before giving up.
            Tap("Dungeon/descriptionButton"); // the rule window: its first page is missing (404), so it closes as read
            Assert.True(game.Got("/api/Events/401"));
            Assert.True(game.Got("GET /static/sp/events/401/tutorial_1.png"), game.Printed);
            Assert.True(Player.RunUntil(() => Obj("Dungeon/ruleWindows") == null, 10));
            game.Answer("api/Events/401/exchangeItems.json", "{\"Items\":[{\"Id\":1,\"Price\":[{\"MItemId\":9,\"Price\":5}],\"ItemId\":3,\"ItemType\":3,\"ItemName\":\"AP Potion\",\"Quantity\":2,\"Order\":1,\"FilterGroups\":[]}],\"FilterGroups\":[]}");
            game.Answer("api/Worlds/401.json", "{\"Id\":401,\"WorldType\":0,\"Name\":\"Dungeon\",\"DisplayPattern\":0,\"Locations\":[],\"Event\":{\"Id\":401,\"EventType\":0,\"StartDate\":\"2026-12-01T00:00:00\",\"EndDate\":\"" + end + "\",\"ShowLandingPage\":false,\"Order\":1,"
                + "\"HasUsersCollaborationMissions\":false,\"IsFirstVisit\":false,\"HasVoteEvent\":false,\"Currency\":[9],\"DisplaySpines\":[]}}");
            game.Answer("api/UItems/search.json", "[{\"Id\":31,\"UUserId\":1001,\"MItemId\":9,\"Stock\":12,\"OverallStock\":12}]");
            // The world answer lists currency 9, which is why the market searches the user's items
            // with mItemId=9 and shows the stock of 12.
            Tap("Dungeon/marketButton"); // the market: the event's exchange items with their prices
            Assert.True(Player.RunUntil(() => Obj("Dungeon/exchangeScrollPanel")?.GetComponentsInChildren<Text>().Any(t => t.text.StartsWith("AP Potion×2  ")) == true, 10), game.Printed);
            Assert.Contains("GET /api/UItems/search?mItemId=9", game.Printed);
            Assert.Equal("12", Text("Dungeon/exchangeScrollPanel/currency1")); // the event currency held

            Tap("Dungeon/dungeonPin1/questButton");
            Assert.True(Player.RunUntil(() => Text("Dungeon/dungeonQuestPanel/questCell/titleLabel") == "Depth 1", 10), game.Printed);
            Assert.Equal("Win", Text("Dungeon/dungeonQuestPanel/mission1missionDescription"));
            Assert.Equal("沒有任務", Text("Dungeon/dungeonQuestPanel/mission2missionDescription"));
            // The ranking tab is switched by setting its Toggle directly, instead of by a tap.
            Obj("Dungeon/dungeonQuestPanel/rankingTabtab").GetComponent<Toggle>().isOn = true;
            Assert.True(Player.RunUntil(() => Text("Dungeon/dungeonQuestPanel/rank1/name") == "Momotaro", 10), game.Printed);
            Assert.Equal("42.5", Text("Dungeon/dungeonQuestPanel/rank1/rate"));
            // The panel is closed and opened again, so the single-start check below covers a quest
            // that was opened twice.
            Tap("Dungeon/dungeonQuestPanel/backButton"); // opened again: one go-button, one start
            Tap("Dungeon/dungeonPin1/questButton");
            Assert.True(Player.RunUntil(() => Text("Dungeon/dungeonQuestPanel/questCell/titleLabel") == "Depth 1", 10), game.Printed);

            Tap("Dungeon/dungeonQuestPanel/goButton");
            // The failing condition answer must produce this dialog without any start request
            // being sent.
            Assert.True(Player.RunUntil(() => Text("OKDialog/messageLabel") == "DP不足\n無法前往關卡。", 10), game.Printed);
            Assert.DoesNotContain("POST /api/Quests/951/start", game.Printed);
            Tap("OKDialog/okButton");
            game.Answer("api/Quests/951/checkConditions.json", "{\"CanStart\":true,\"FailedConditions\":0}");
            // Only output printed after this point is counted. That way, requests made earlier in
            // the test cannot add to the single start counted below.
            var before = game.Printed.Length;
            Tap("Dungeon/dungeonQuestPanel/goButton");
            Assert.True(game.Got("POST /api/Quests/951/start"), game.Printed);
            // The start request's body must carry this party category and location.
            Assert.True(game.Got("{\"PlayerPartyCategoryId\":106,\"MLocationId\":1600101}"), game.Printed);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Battle, 10));
            // Exactly one start request must follow the successful tap, although the quest panel
            // was opened twice.
            Assert.Single(Regex.Matches(game.Printed[before..], "POST /api/Quests/951/start"));
            // The test returns to Title because the other tests in the collection expect to begin
            // there.
            SceneChanger.Instance.ToTitle();
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 10));
        }
    }
}
