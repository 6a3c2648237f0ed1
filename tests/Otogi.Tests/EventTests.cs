using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // Issue 7: the event scenes reached by SceneChanger with their EventId, and the home's banners, on the answers in
    // example/data (events 7 Unison, 8 Reward, 11 Collection, 5603 April Fool). Each test ends on Title.
    [Collection("game")]
    public class EventTests
    {
        private readonly StartedGame game;

        public EventTests(StartedGame game) => this.game = game;

        // The active object at a path of names from a root, as the example's tap finds it.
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

        private int Count(string request) => game.Printed.Split(request).Length - 1;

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

        [Fact]
        public void UnisonEventShowsPeriodBossAndRoomAndLeavesTheParty()
        {
            Open(UnityConstants.UnitySceneNames.UnisonEvent, new UnisonEventScene.Arguments { EventId = 7 });
            Assert.True(Player.RunUntil(() => Text("UnisonEvent/roomPanel/memberText") == "2/4", 10), game.Printed);
            Assert.Equal("2026年12月01日(週二)～2026年12月31日(週四)23:59為止", Text("UnisonEvent/sceneFooter/startAndEndDateText"));
            Assert.Equal("2030/01/07 23:59", Text("UnisonEvent/exchangePanel/periodText"));
            Assert.Equal("7500/10000", Text("UnisonEvent/statusPanel/hpText"));
            Assert.Equal("Deal 5000 damage", Text("UnisonEvent/rewardPanel/missionTitleText"));

            Pointer.Tap(Obj("UnisonEvent/sceneFooter/questButton"));
            Assert.True(Player.RunUntil(() => Count("GET /api/Worlds/7") > 0, 10), game.Printed);

            var infos = Count("GET /api/Events/7 ");
            Pointer.Tap(Obj("UnisonEvent/sceneFooter/retireButton"));
            Assert.True(Player.RunUntil(() => Obj("YesNoDialog/yesButton") != null, 10));
            Pointer.Tap(Obj("YesNoDialog/yesButton"));
            Assert.True(Player.RunUntil(() => Count("POST /api/Events/7/leaveParty") == 1 && Count("GET /api/Events/7 ") > infos, 10), game.Printed);
            BackToTitle();
        }

        [Fact]
        public void RewardEventShowsKeysAndGivesMissionRewardsOneByOneAndAllAtOnce()
        {
            Open(UnityConstants.UnitySceneNames.RewardEvent, new RewardEventScene.Arguments { EventId = 8 });
            Assert.True(Player.RunUntil(() => Text("RewardEvent/keyPanel/currencyQuantity") == "12", 10), game.Printed);
            Assert.Equal("Clear 3 quests", Text("RewardEvent/rewardPanel/missionTitleText"));

            Pointer.Tap(Obj("RewardEvent/rewardPanel/rewardButton"));
            const string content = "RewardEvent/rewardPanel/scrollPanel/respond/scrollRect/Content";
            Assert.True(Player.RunUntil(() => Obj(content)?.transform.childCount == 3, 10), game.Printed);
            GameObject Cell(int i) => Obj(content).transform.GetChild(i).gameObject;
            string Button(int i) => Cell(i).transform.Find("ReceiveButton").GetComponent<Image>().sprite.name;
            Assert.Equal("Gold Key", Cell(1).transform.Find("ItemName").GetComponent<Text>().text);
            Assert.Equal("receiveButton", Button(0));

            Pointer.Tap(Cell(0).transform.Find("ReceiveButton").gameObject);
            Assert.True(Player.RunUntil(() => Obj("OKDialog/messageLabel") != null, 10), game.Printed);
            Assert.Contains("GET /api/UMissions/SendGift/81", game.Printed);
            Assert.Equal("獲得 Reward Ticket", Text("OKDialog/messageLabel"));
            Assert.Equal("receivedButton", Button(0));
            Pointer.Tap(Obj("OKDialog/okButton"));

            Pointer.Tap(Obj("RewardEvent/rewardPanel/scrollPanel/allReceiveButton"));
            Assert.True(Player.RunUntil(() => Button(1) == "receivedButton", 10), game.Printed);
            Assert.Contains("POST /api/Events/8/missions/receiveAll?limitEventTypes=RaidProgress", game.Printed);
            Assert.Equal("receiveButton", Button(2)); // not completed
            Assert.False(Obj("RewardEvent/rewardPanel/scrollPanel/allReceiveButton").GetComponent<Button>().interactable);

            Pointer.Tap(Obj("RewardEvent/sceneFooter/MapButton"));
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.CountryMap, 10));
            Assert.Equal(81, Global.GameData.Map.worldID);
            BackToTitle();
        }

        [Fact]
        public void RewardsAreGreyedAfterTheExchangeEnd()
        {
            var ended = File.ReadAllText(Path.Combine(game.Data, "api", "Events", "8.json")).Replace("\"Id\": 8", "\"Id\": 9")
                .Replace("2030-01-07T23:59:00", "2020-01-07T23:59:00");
            File.WriteAllText(Path.Combine(game.Data, "api", "Events", "9.json"), ended);
            Open(UnityConstants.UnitySceneNames.RewardEvent, new RewardEventScene.Arguments { EventId = 9 });
            Assert.True(Player.RunUntil(() => Obj("RewardEvent/rewardPanel/rewardButton").GetComponent<Image>().color.r < 0.5f, 10), game.Printed);
            Assert.Equal(89f / 255, Obj("RewardEvent/rewardPanel/nextRewardIcon").GetComponent<Image>().color.g, 3);
            Assert.Equal("", Text("RewardEvent/rewardPanel/missionTitleText"));
            BackToTitle();
        }

        [Fact]
        public void HomeBannersShowTheirImagesAndATapOpensTheEvent()
        {
            Open(UnityConstants.UnitySceneNames.HomeTop, null);
            Assert.True(Player.RunUntil(() => Obj("HomeTop/bannerParent/CollaborationBanner1") != null, 10), game.Printed);
            Assert.True(Player.RunUntil(() => Obj("HomeTop/bannerParent/DownBanner1/bannerImage").GetComponent<Image>().sprite != null, 10));
            Assert.Contains("GET /static/sp/Banner/Large/reward.png", game.Printed);
            Assert.Contains("GET /static/sp/Banner/Icon/collection.png", game.Printed);

            Pointer.Tap(Obj("HomeTop/bannerParent/LeftBanner2/bannerButton"));
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.RewardEvent, 10), game.Printed);
            Assert.True(Player.RunUntil(() => Count("GET /api/Events/8 ") >= 2, 10), game.Printed); // the banner's look-up, then the scene's
            BackToTitle();
        }
    }
}
