/*
 * Drives the event scenes through the shared started game and checks each one against the example
 * answers. A test opens a scene with Open and waits with Player.RunUntil for a label that appears
 * only once the server data is drawn. It then taps buttons and looks for the expected request
 * lines in game.Printed. Some tests first rewrite or add answer files under game.Data to reach a
 * state the example data lacks, such as an ended exchange or a set of parties. Waits are bounded,
 * mostly at ten, and pass game.Printed as the failure message, so a timeout shows the requests
 * made so far.
 */
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Otogi.Tests.Screen;

namespace Otogi.Tests
{
    // The event scenes reached by SceneChanger with their EventId, and the home's banners, on the answers in
    // example/data (events 7 Unison, 8 Reward, 11 Collection, 5603 April Fool). Each test ends on Title.
    [Collection("game")]
    public class EventTests
    {
        /// <summary>
        /// The started game shared by the "game" collection, so these tests never run alongside the
        /// other classes in it. Data is the folder its answers are read from, and Printed is the
        /// text searched for request lines and shown when a wait fails.
        /// </summary>
        private readonly StartedGame game;

        public EventTests(StartedGame game) => this.game = game;



        /// <summary>
        /// Counts how often a request line occurs in Printed: splitting on it yields one piece more
        /// than the number of matches, so a log holding it twice splits into three pieces and gives
        /// 2. A trailing space in the request, as in "GET /api/Events/7 ", keeps longer paths such
        /// as ".../7/leaveParty" from matching.
        /// </summary>
        private int Count(string request) => game.Printed.Split(request).Length - 1;

        [Fact]
        public void UnisonEventShowsPeriodBossAndRoomAndLeavesTheParty()
        {
            Open(UnityConstants.UnitySceneNames.UnisonEvent, new UnisonEventScene.Arguments { EventId = 7 });
            // Only the member count is waited on. The date, period, HP and mission labels asserted
            // right after are read without waiting, so they must already be drawn by then.
            Assert.True(Player.RunUntil(() => Text("UnisonEvent/roomPanel/memberText") == "2/4", 10), game.Printed);
            Assert.Equal("2026年12月01日(週二)～2026年12月31日(週四)23:59為止", Text("UnisonEvent/sceneFooter/startAndEndDateText"));
            Assert.Equal("2030/01/07 23:59", Text("UnisonEvent/exchangePanel/periodText"));
            Assert.Equal("7500/10000", Text("UnisonEvent/statusPanel/hpText"));
            Assert.Equal("Deal 5000 damage", Text("UnisonEvent/rewardPanel/missionTitleText"));

            // The quest button is checked only by the world request it causes.
            Pointer.Tap(Obj("UnisonEvent/sceneFooter/questButton"));
            Assert.True(Player.RunUntil(() => Count("GET /api/Worlds/7") > 0, 10), game.Printed);

            // Taken before retiring, so the wait below can tell a fresh event info request from
            // the ones already logged.
            var infos = Count("GET /api/Events/7 ");
            // Cleared so that the later wait for "2/4" passes only after the room is drawn again;
            // with the old text left in place, it would pass at once.
            Obj("UnisonEvent/roomPanel/memberText").GetComponent<Text>().text = "";
            Pointer.Tap(Obj("UnisonEvent/sceneFooter/retireButton"));
            // Retiring asks first, and the party is left only through the yes button of the
            // dialog.
            Assert.True(Player.RunUntil(() => Obj("YesNoDialog/yesButton") != null, 10));
            Pointer.Tap(Obj("YesNoDialog/yesButton"));
            // Exactly one leave request must be logged, together with at least one new info
            // request, which shows that the scene reloads the event after leaving.
            Assert.True(Player.RunUntil(() => Count("POST /api/Events/7/leaveParty") == 1 && Count("GET /api/Events/7 ") > infos, 10), game.Printed);
            Assert.True(Player.RunUntil(() => Text("UnisonEvent/roomPanel/memberText") == "2/4", 10), game.Printed); // the boss came again
            Assert.Equal(1, Obj("UnisonEvent/unisonBossCameraTF").transform.childCount); // in place of the old one
            BackToTitle();
        }

        [Fact]
        public void RewardEventShowsKeysAndGivesMissionRewardsOneByOneAndAllAtOnce()
        {
            Open(UnityConstants.UnitySceneNames.RewardEvent, new RewardEventScene.Arguments { EventId = 8 });
            // The key quantity is what marks the scene as loaded; the mission title is read
            // straight after without a wait.
            Assert.True(Player.RunUntil(() => Text("RewardEvent/keyPanel/currencyQuantity") == "12", 10), game.Printed);
            Assert.Equal("Clear 3 quests", Text("RewardEvent/rewardPanel/missionTitleText"));

            Pointer.Tap(Obj("RewardEvent/rewardPanel/rewardButton"));
            // The mission reward list exists only after the reward button opens the panel, so the
            // wait uses ?. and a null child count never equals 3.
            const string content = "RewardEvent/rewardPanel/scrollPanel/respond";
            Assert.True(Player.RunUntil(() => Obj(content)?.transform.childCount == 3, 10), game.Printed);
            // Helpers over the list's cells. A cell's state is read from its ReceiveButton sprite
            // name, which is "receiveButton" while the reward can be taken and "receivedButton"
            // after.
            GameObject Cell(int i) => Obj(content).transform.GetChild(i).gameObject;
            string Button(int i) => Cell(i).transform.Find("ReceiveButton").GetComponent<Image>().sprite.name;
            Assert.Equal("Gold Key", Cell(1).transform.Find("ItemName").GetComponent<Text>().text);
            Assert.Equal("receiveButton", Button(0));

            // Receiving one reward sends a gift request, shows the item in an OK dialog and turns
            // the cell's sprite to received.
            Pointer.Tap(Cell(0).transform.Find("ReceiveButton").gameObject);
            Assert.True(Player.RunUntil(() => Obj("OKDialog/messageLabel") != null, 10), game.Printed);
            Assert.Contains("GET /api/UMissions/SendGift/81", game.Printed);
            Assert.Equal("獲得 Reward Ticket", Text("OKDialog/messageLabel"));
            Assert.Equal("receivedButton", Button(0));
            Pointer.Tap(Obj("OKDialog/okButton"));

            // Receive-all posts once for the event and marks the second cell received, while the
            // third keeps its receive sprite; afterwards the all button is no longer interactable.
            Pointer.Tap(Obj("RewardEvent/rewardPanel/scrollPanel/allReceiveButton"));
            Assert.True(Player.RunUntil(() => Button(1) == "receivedButton", 10), game.Printed);
            Assert.Contains("POST /api/Events/8/missions/receiveAll?limitEventTypes=RaidProgress", game.Printed);
            Assert.Equal("receiveButton", Button(2)); // not completed
            Assert.False(Obj("RewardEvent/rewardPanel/scrollPanel/allReceiveButton").GetComponent<Button>().interactable);

            // The map button leaves for CountryMap and sets the global map's world id, which is
            // read back here.
            Pointer.Tap(Obj("RewardEvent/sceneFooter/MapButton"));
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.CountryMap, 10));
            Assert.Equal(81, Global.GameData.Map.worldID);
            BackToTitle();
        }

        [Fact]
        public void RewardsAreGreyedAfterTheExchangeEnd()
        {
            // Event 9 is built from event 8's answer by changing its id and moving its exchange
            // end into the past, so the scene gets the same rewards after the exchange has closed.
            // The copy goes into a new file and 8.json stays as it was.
            var ended = File.ReadAllText(Path.Combine(game.Data, "api", "Events", "8.json")).Replace("\"Id\": 8", "\"Id\": 9")
                .Replace("2030-01-07T23:59:00", "2020-01-07T23:59:00");
            File.WriteAllText(Path.Combine(game.Data, "api", "Events", "9.json"), ended);
            Open(UnityConstants.UnitySceneNames.RewardEvent, new RewardEventScene.Arguments { EventId = 9 });
            // A red channel under one half means the reward button has been tinted dark, and the
            // wait ends as soon as the tint is applied.
            Assert.True(Player.RunUntil(() => Obj("RewardEvent/rewardPanel/rewardButton").GetComponent<Image>().color.r < 0.5f, 10), game.Printed);
            // The next-reward icon's green channel is compared with 89 out of 255, about 0.349, to
            // three decimal places, since colours are stored as floats.
            Assert.Equal(89f / 255, Obj("RewardEvent/rewardPanel/nextRewardIcon").GetComponent<Image>().color.g, 3);
            // After the exchange end, no mission title is shown.
            Assert.Equal("", Text("RewardEvent/rewardPanel/missionTitleText"));
            BackToTitle();
        }

        [Fact]
        public void AprilFoolShowsDatesStockAndRankingAndTheIntroLeadsToTheMaze()
        {
            // The item search answer is swapped for a single item with a stock of 3 and put back
            // in finally, so the full answer returns even if the wait fails. The asserts after the
            // restore read labels that were already drawn.
            var search = Path.Combine(game.Data, "api", "UItems", "search.json");
            var searchAll = File.ReadAllText(search);
            File.WriteAllText(search, "[{ \"Id\": 2, \"UUserId\": 1001, \"MItemId\": 401, \"Stock\": 3, \"OverallStock\": 3 }]");
            try
            {
                Open(UnityConstants.UnitySceneNames.Aprilfool, null);
                Assert.True(Player.RunUntil(() => Text("Aprilfool/tradeItemStock") == "3", 10), game.Printed);
            }
            finally { File.WriteAllText(search, searchAll); }
            Assert.Equal("2026年12月01日(週二)～\n2026年12月31日(週四)23:59まで", Text("Aprilfool/startAndEndDateText"));
            Assert.Equal("3", Text("Aprilfool/collectionPanel/currency1"));
            // While the event is still running, the start button is enabled; the next test checks
            // the reverse.
            Assert.True(Obj("Aprilfool/startButton").GetComponent<Button>().interactable);

            Pointer.Tap(Obj("Aprilfool/rankingButton"));
            const string window = "Aprilfool/aprilfoolRankingWindow";
            // The ranking window fills a list of ten cells, and the player's own cell sits outside
            // that list.
            Assert.True(Player.RunUntil(() => Obj($"{window}/respondToLayoutElement")?.transform.childCount == 10, 10), game.Printed);
            Assert.Equal("Player", Text($"{window}/myRankingCell/cellName"));
            Assert.Equal("11", Text($"{window}/myRankingCell/cellRank"));
            // 421 is 7 × 60 + 1, hence minutes and seconds shown as 07:01.
            Assert.Equal("07:01", Text($"{window}/myRankingCell/cellTime")); // 421 seconds
            var top = Obj($"{window}/respondToLayoutElement").transform;
            Assert.Equal("Alice", top.GetChild(0).Find("cellName").GetComponent<Text>().text);
            // The first cell's rank is an image, checked by its sprite name; the tenth cell is the
            // last in the list.
            Assert.Equal("no1", top.GetChild(0).Find("cellRankImage").GetComponent<Image>().sprite.name);
            Assert.Equal("08:50", top.GetChild(9).Find("cellTime").GetComponent<Text>().text);

            // The intro is opened on its own rather than from the Aprilfool scene, and its button
            // leads into GameScene.
            Open(UnityConstants.UnitySceneNames.AprilfoolIntro, null);
            Assert.True(Player.RunUntil(() => Obj("AprilfoolIntro/pushCosette") != null, 10));
            Pointer.Tap(Obj("AprilfoolIntro/pushCosette"));
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.GameScene, 10));
            BackToTitle();
        }

        [Fact]
        public void AprilFoolStartIsDisabledAfterTheEventsEndInServerTime()
        {
            var info = Path.Combine(game.Data, "api", "Events", "5603.json");
            var running = File.ReadAllText(info);
            // The end date is cut short so that it lies before the server's current time, and the
            // file is restored in finally whatever the outcome.
            File.WriteAllText(info, running.Replace("\"EndDate\": \"2026-12-31T23:59:00\"", "\"EndDate\": \"2026-12-11T11:59:00\"")); // server time 12:00
            try
            {
                Open(UnityConstants.UnitySceneNames.Aprilfool, null);
                // Waiting for the new end in the date label proves the changed answer was read
                // before the button is checked.
                Assert.True(Player.RunUntil(() => Text("Aprilfool/startAndEndDateText").Contains("2026年12月11日(週五)11:59"), 10), game.Printed);
                Assert.False(Obj("Aprilfool/startButton").GetComponent<Button>().interactable);
            }
            finally { File.WriteAllText(info, running); }
            BackToTitle();
        }

        [Fact]
        public void CollectionEventShowsCurrenciesTakesAVoteAndLeadsToSukima()
        {
            // Event 5601 is opened as a collection event. The currencies and the vote panel fill
            // separately, so each has its own wait.
            Open(UnityConstants.UnitySceneNames.CollectionEvent, new CollectionEventScene.Arguments { EventId = 5601 });
            Assert.True(Player.RunUntil(() => Text("CollectionEvent/collectionPanel/currency2") == "7", 10), game.Printed);
            Assert.Equal("40", Text("CollectionEvent/collectionPanel/currency1"));
            Assert.True(Player.RunUntil(() => Text("CollectionEvent/collectionVote/ticketCountText") == "3", 10), game.Printed);
            var candidates = Obj("CollectionEvent/collectionVote/candidateList").transform;
            // The labels of the first two candidates, in child order.
            Assert.Equal(new[] { "120", "95" }, Enumerable.Range(0, 2).Select(i => candidates.GetChild(i).GetComponent<Text>().text));

            // Counted before voting: a vote posts for the tapped candidate and then fetches the
            // vote info again, which the larger count shows.
            var infos = Count("GET /api/Events/5601/vote/info");
            Pointer.Tap(candidates.GetChild(0).gameObject);
            Assert.True(Player.RunUntil(() => Count("GET /api/Events/5601/vote/info") > infos, 10), game.Printed);
            Assert.Contains("POST /api/Events/5601/vote/9001/1", game.Printed);

            // The collection event's quest button leads to SukimaGame.
            Pointer.Tap(Obj("CollectionEvent/footer/questButton"));
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.SukimaGame, 10));
            BackToTitle();
        }

        [Fact]
        public void TenBattleEventAndItsTwelvePartiesAddRemovePresetsAndAutoSetting()
        {
            // Copies the monster answers, the master monsters and decks 0 to 6 (Range(0, 7)) from
            // the repository's example/data over the game's data. The root is the part of the test
            // output path before its first "tests", and true lets each copy overwrite.
            foreach (var file in new[] { "api/UMonsters.json", "master/MMonsters.json.json" }.Concat(Enumerable.Range(0, 7).Select(p => $"api/UParty/Deck/{p}.json")))
            {
                File.Copy(Path.Combine(AppContext.BaseDirectory.Split("tests")[0], "example", "data", file), Path.Combine(game.Data, file), true);
            }
            var refreshed = false;
            // Master data is refreshed so that the copied master monsters are read. The flag is
            // set when the refresh observable emits, and the wait for it allows up to twenty.
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => refreshed = true);
            Assert.True(Player.RunUntil(() => refreshed, 20));
            Open(UnityConstants.UnitySceneNames.HomeTop, null); // the home loads the user's parties
            // Waits until the home has stored the user's parties in GlobalDataManager before the
            // event is opened.
            Assert.True(Player.RunUntil(() => GlobalDataManager.Instance.UPartys.Value != null, 10), game.Printed);

            Open(UnityConstants.UnitySceneNames.TenBattleEvent, new TenBattleEventScene.Arguments { EventId = 10 });
            // A non-empty date label marks the event info as loaded.
            Assert.True(Player.RunUntil(() => Text("TenBattleEvent/sceneFooter/startAndEndDateText") != "", 10), game.Printed);
            Pointer.Tap(Obj("TenBattleEvent/sceneFooter/questButton"));
            Assert.True(Player.RunUntil(() => Count("GET /api/Worlds/10") > 0, 10), game.Printed);

            Pointer.Tap(Obj("TenBattleEvent/sceneFooter/organizationTwelveButton"));
            const string top = "OrganizationTwelve/topPage";
            // The first member's name marks the party as drawn. Member7 is found only while the
            // second tab is shown, and the test returns to the first tab before editing.
            Assert.True(Player.RunUntil(() => Text($"{top}/memberParent/Member1/nameText") == "桃太郎", 10), game.Printed);
            Assert.Null(Obj($"{top}/memberParent/Member7"));
            Pointer.Tap(Obj($"{top}/tabParent/Tab2/button"));
            Assert.NotNull(Obj($"{top}/memberParent/Member7"));
            Pointer.Tap(Obj($"{top}/tabParent/Tab1/button"));

            // an empty slot: the monster list, then a monster goes in
            Pointer.Tap(Obj($"{top}/memberParent/Member2/button"));
            // Tapping an empty slot opens the monster list; choosing a cell puts that monster into
            // the slot and posts an add request.
            const string list = "OrganizationTwelve/monsterListPage/respondToLayoutElement";
            Assert.True(Player.RunUntil(() => Obj($"{list}/Monster2") != null, 10), game.Printed);
            Pointer.Tap(Obj($"{list}/Monster2/button"));
            Assert.True(Player.RunUntil(() => Text($"{top}/memberParent/Member2/nameText") == "金太郎", 10), game.Printed);
            Assert.Contains("POST /api/UParty/Add/15/2/2", game.Printed);
            // a slot emptied
            Pointer.Tap(Obj($"{top}/memberParent/Member1/button"));
            // A filled slot's list has a Remove cell, which empties the slot and posts a remove
            // request.
            Assert.True(Player.RunUntil(() => Obj($"{list}/Remove") != null, 10));
            Pointer.Tap(Obj($"{list}/Remove/button"));
            Assert.True(Player.RunUntil(() => Text($"{top}/memberParent/Member1/nameText") == "", 10), game.Printed);
            Assert.Contains("POST /api/UParty/Remove/15/1", game.Printed);

            // auto setting by attribute
            Pointer.Tap(Obj($"{top}/configButton"));
            Assert.True(Player.RunUntil(() => Text($"{top}/config/Name1") == "保存1", 10)); // the presets came
            // AutoFire fills the party by the fire attribute. The changed second member is checked
            // only once the OK dialog has gone.
            Pointer.Tap(Obj($"{top}/config/AutoFire"));
            Assert.True(Player.RunUntil(() => Text("OKDialog/messageLabel") == "已自動編組。", 10), game.Printed);
            Assert.Contains("POST /api/UPartyCategory/AutoSetting/5/Fire", game.Printed);
            Pointer.Tap(Obj("OKDialog/okButton"));
            Assert.True(Player.RunUntil(() => Text($"{top}/memberParent/Member2/nameText") == "浦島太郎" && Obj("OKDialog") == null, 10));
            // a preset loaded
            Obj($"{top}/config/Name2").GetComponent<Text>().text = "";
            Pointer.Tap(Obj($"{top}/configButton"));
            Assert.True(Player.RunUntil(() => Text($"{top}/config/Name2") == "Boss", 10), game.Printed);
            Assert.Equal("保存1", Text($"{top}/config/Name1"));
            // Loading asks for confirmation first. Load2 posts load/1 and Save1 below posts
            // save/0, one less than the button's number.
            Pointer.Tap(Obj($"{top}/config/Load2"));
            Assert.True(Player.RunUntil(() => Text($"{top}/config/confirmation/cautionText") == "要叫出過去的編組保存嗎？", 10), game.Printed);
            Pointer.Tap(Obj($"{top}/config/confirmation/resultButton"));
            Assert.True(Player.RunUntil(() => Text("OKDialog/messageLabel") == "已叫出編組。", 10), game.Printed);
            Assert.Contains("POST /api/UPartyCategories/15/load/1", game.Printed);
            Pointer.Tap(Obj("OKDialog/okButton"));
            Assert.True(Player.RunUntil(() => Text($"{top}/memberParent/Member1/nameText") == "浦島太郎", 10), game.Printed);
            // saved under a name
            Assert.True(Player.RunUntil(() => Obj("OKDialog") == null, 10));
            Obj($"{top}/config/Name1").GetComponent<Text>().text = "";
            Pointer.Tap(Obj($"{top}/configButton"));
            // This failure message shows the name label and the config object instead of the
            // request log.
            Assert.True(Player.RunUntil(() => Text($"{top}/config/Name1") == "保存1", 10), Text($"{top}/config/Name1") + "/" + Obj($"{top}/config"));
            Pointer.Tap(Obj($"{top}/config/Save1"));
            Assert.True(Player.RunUntil(() => Obj("OrganizationNameDialog/nameInput") != null, 10), game.Printed);
            // The name is set on the input field directly before OK is tapped.
            Obj("OrganizationNameDialog/nameInput").GetComponent<InputField>().text = "Twelve";
            Pointer.Tap(Obj("OrganizationNameDialog/okButton"));
            Assert.True(Player.RunUntil(() => Text("OKDialog/messageLabel") == "已保存編組。", 10), game.Printed);
            Assert.Contains("POST /api/UPartyCategories/15/save/0", game.Printed);
            Pointer.Tap(Obj("OKDialog/okButton"));
            BackToTitle();
        }

        [Fact]
        public void HomeBannersShowTheirImagesAndATapOpensTheEvent()
        {
            Open(UnityConstants.UnitySceneNames.HomeTop, null);
            // Banners are built from the home answer, and the image wait covers the texture
            // requests checked next.
            Assert.True(Player.RunUntil(() => Obj("HomeTop/bannerParent/CollaborationBanner1") != null, 10), game.Printed);
            Assert.True(Player.RunUntil(() => Obj("HomeTop/bannerParent/DownBanner1/bannerImage").GetComponent<Image>().sprite != null, 10));
            Assert.Contains("GET /static/sp/Banner/Large/reward.png", game.Printed);
            Assert.Contains("GET /static/sp/Banner/Icon/collection.png", game.Printed);

            // The second left banner leads to the reward event.
            Pointer.Tap(Obj("HomeTop/bannerParent/LeftBanner2/bannerButton"));
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.RewardEvent, 10), game.Printed);
            Assert.True(Player.RunUntil(() => Count("GET /api/Events/8 ") >= 2, 10), game.Printed); // the banner's look-up, then the scene's

            // a collaboration banner of the April Fool event opens it and nothing else
            game.Answer("api/Home.json", File.ReadAllText(Path.Combine(game.Data, "api", "Home.json")).Replace("\"Banners\": [",
                "\"Banners\": [{ \"HomeBannerPosition\": 6, \"Order\": 2, \"ImagePath\": \"collection.png\", \"MovePageId\": 2, \"MovePageMWorldId\": 5603 },"));
            // The home is reopened so that the changed answer, with one collaboration banner added
            // at the front pointing to world 5603, is read.
            Open(UnityConstants.UnitySceneNames.HomeTop, null);
            Assert.True(Player.RunUntil(() => Obj("HomeTop/bannerParent/CollaborationBanner2") != null, 10), game.Printed);
            // The answers are restored as soon as the banner exists, before it is tapped.
            game.RestoreAnswers();
            Pointer.Tap(Obj("HomeTop/bannerParent/CollaborationBanner2/bannerButton"));
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Aprilfool, 10), game.Printed);
            // RunUntil returning false over two more seconds shows that no further scene change
            // follows the banner's.
            Assert.False(Player.RunUntil(() => SceneManager.GetActiveScene().name != UnityConstants.UnitySceneNames.Aprilfool, 2), SceneManager.GetActiveScene().name);
            BackToTitle();
        }
    }
}
